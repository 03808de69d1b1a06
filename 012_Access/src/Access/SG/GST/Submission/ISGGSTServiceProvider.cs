/*
 * Declares the dual COM interface that COM clients use for a GST F5/F8 submission: submit a
 * report, then poll for the result or cancel it. The session given to SetSession supplies the
 * header values for every later call.
 */
using Access.SG.GST.JsonConverter.Models;
using Access.SG.GST.Submission.Models;
using IRAS.GST.Submission;
using System.Runtime.InteropServices;

namespace Access.SG.GST.Submission
{
    [ComVisible(true)]
    [Guid("77355ed0-b1b7-4815-8beb-8d2b02ba65a9")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISGGSTServiceProvider
    {
        [DispId(589856)]
        void SetSession(ISession session);

        [DispId(589857)]
        ISubmitGstResult SubmitGst(GstF5F8Report gstF5F8Report);

        [DispId(589858)]
        IGstSubmissionStatus GetGstSubmissionResponse();

        [DispId(589859)]
        IGstSubmissionStatus CancelGstSubmission();
    }
}
