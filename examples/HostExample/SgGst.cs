/*
 * One GstF5F8FormJsonConverter handles the offline part. The parsed report object is the source of
 * every later print, file write and validation, except ValidateFile, which rereads the input path.
 * One ServiceProvider then handles the gateway part: the session is set before each SubmitGst, and
 * statuses are read with GetGstSubmissionResponse and written out by Print. The first submission
 * is only polled; the second one is cancelled right away.
 */
using System;
using System.IO;
using System.Threading;
using Access.SG.GST.Core.Constants;
using Access.SG.GST.JsonConverter;
using Access.SG.GST.JsonConverter.Models;
using Access.SG.GST.Submission;
using Access.SG.GST.Submission.Models;
using IRAS.GST.Submission;

namespace HostExample
{
    /// <summary>
    /// Singapore GST filing (018, 012, 004): sggst &lt;return.json&gt; [output folder]. Reads an F5/F8 return,
    /// prints its JSON and validation errors and writes both to the output folder (default: the temp folder),
    /// submits it to the gateway (BaseUrl), polls its status until it changes, then submits it again and
    /// cancels that second submission.
    /// </summary>
    internal static class SgGst
    {
        public static int Run(string[] args)
        {
            var converter = new GstF5F8FormJsonConverter();
            // The whole input file is read as text and converted to the report object that every
            // step below works on.
            var report = converter.JsonToGstF5F8(File.ReadAllText(args[0]));
            Console.WriteLine(converter.GstF5F8ToJsonFormattedString(report));
            // Each validation error is printed with its property name; IsValid is asked separately
            // afterwards.
            foreach (ValidationError error in converter.Validate(report))
                Console.WriteLine("invalid: " + error.PropertyName + ": " + error.ErrorMessage);
            Console.WriteLine("IsValid: " + converter.IsValid(report));
            // Without a second argument, both output files go to the temp folder; the file names
            // themselves are fixed.
            var output = args.Length > 1 ? args[1] : Path.GetTempPath();
            converter.GstF5F8ToJsonFormattedStringToFile(report, Path.Combine(output, "gst-return.json"));
            converter.ValidateToFile(report, Path.Combine(output, "gst-validation.json"));
            Console.WriteLine("written: " + Path.Combine(output, "gst-return.json") + ", " + Path.Combine(output, "gst-validation.json"));
            // ValidateFile works on the input path, so it checks the file as written rather than
            // the report after parsing.
            Console.WriteLine("ValidateFile: " + converter.ValidateFile(args[0]));
            // ValidateString receives the report serialized back to compact JSON, and only the
            // number of errors is printed.
            Console.WriteLine("ValidateString: " + converter.ValidateString(converter.GstF5F8ToJsonString(report)).Count + " error(s)");

            var provider = new ServiceProvider();
            // The same client id and business name are used for both submissions.
            provider.SetSession(new Session { ClientId = "HostExample", BusinessName = "Example Trading Pte Ltd" });
            var submitted = provider.SubmitGst(report);
            Console.WriteLine("submitted: BrowserLaunchStatus " + submitted.BrowserLaunchStatus + ", Message " + submitted.Message);
            var status = provider.GetGstSubmissionResponse();
            Print("status", status);
            // Polls every 500 ms, at most 60 times (about 30 s), while the return code is
            // InProgress. If BrowserLaunchStatus is 0 or below, no polling happens and the first
            // status is printed a second time.
            for (var i = 0; i < 60 && status.ReturnCode == (int)ReturnCodes.InProgress && submitted.BrowserLaunchStatus > 0; i++)
            {
                Thread.Sleep(500);
                status = provider.GetGstSubmissionResponse();
            }
            Print("status", status);

            // The session is set again before the second submission, and CancelGstSubmission is
            // called immediately after it.
            provider.SetSession(new Session { ClientId = "HostExample", BusinessName = "Example Trading Pte Ltd" });
            submitted = provider.SubmitGst(report);
            Console.WriteLine("second submission: BrowserLaunchStatus " + submitted.BrowserLaunchStatus + ", Message " + submitted.Message);
            Print("cancelled", provider.CancelGstSubmission());
            // The 3 s pause separates the cancel from the final status read.
            Thread.Sleep(3000);
            Print("status after the browser", provider.GetGstSubmissionResponse());
            return 0;
        }

        private static void Print(string what, IGstSubmissionStatus status)
        {
            Console.WriteLine(what + ": ReturnCode " + status.ReturnCode + ", AckNo " + status.AckNo + ", MessageCode " + status.MessageCode + ", Message " + status.Message);
            // Field details are indexed from 0 to FieldInfoCount - 1; a status with no field
            // details prints only its summary line.
            for (var i = 0; i < status.FieldInfoCount; i++)
                Console.WriteLine("  field " + status.GetFieldInfoName(i) + ": " + status.GetFieldInfoMessage(i));
        }
    }
}
