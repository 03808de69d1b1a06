/*
 * Runs the chosen report object on a Windows Forms synchronization context on this thread. Its
 * events, forms and the scripted user are therefore driven by the message pump, that is,
 * Application.DoEvents, any modal loop the report opens and a Forms timer, not by other threads.
 * Call applies the script lines in order through reflection, and one generated final call is
 * appended. Timer ticks run PlayUser, which advances a step counter and reads _state, written by
 * the ProcessingStateChanged handler, to wait for each PDF. For c01 only, a final loop pumps
 * messages until ReportViewClosed is raised or about 60 s pass.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BRIRITOR.Reports.MY.COM;
using BRIRITOR.Reports.MY.ReportGenerator;
using BRIRITOR.Reports.MY.Utils;

namespace HostExample
{
    /// <summary>
    /// Plays the accounting program for the Malaysian tax reports (026): creates MYReportSST02,
    /// MYReportSST02A or MYReportLaporanC01 and runs a host script on it, one call a line
    /// ("Name=value" sets a property, "Name|arg|arg" calls a method), printing the states and errors
    /// the object raises. sst02 and sst02a then show the review screen and play its user: print its
    /// figures, type the penalty, fill the declaration, Generate PDF to the path and Generate as Draft
    /// beside it (.draft.pdf), close. c01 saves the workbook to the path.
    ///   reportsmy sst02|sst02a|c01 script.txt out.pdf|out.xlsx [penalty]
    /// </summary>
    internal static class ReportsMY
    {
        /// <summary>
        /// Last state number raised by ProcessingStateChanged; PlayUser reads it so that steps 9
        /// and 10 wait for the matching PDF. Because it is static, it keeps its value across runs
        /// in one process.
        /// </summary>
        private static int _state;

        public static int Run(string[] args)
        {
            // With fewer than three arguments the kind stays empty, which matches none of the
            // names, so the usage message is printed.
            var kind = args.Length > 2 ? args[0].ToLowerInvariant() : "";
            // The cast on the innermost branch gives the nested conditional the type object; an
            // unknown kind yields null.
            object report = kind == "sst02" ? new MYReportSST02() : kind == "sst02a" ? new MYReportSST02A() : kind == "c01" ? (object)new MYReportLaporanC01() : null;
            if (report == null)
            {
                Console.Error.WriteLine("usage: reportsmy sst02|sst02a|c01 script.txt out.pdf|out.xlsx [penalty]");
                return 2;
            }
            // the accounting program calls from its UI thread, whose message loop gets what async calls post or throw
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // Exceptions thrown from callbacks while messages are pumped, including those from
            // PlayUser's ticks, are printed here rather than left to the default handling.
            Application.ThreadException += (s, e) => Console.WriteLine("ThreadException " + e.Exception.Message);
            // Set when the report raises ReportViewClosed; only the c01 wait loop checks it.
            var closed = new ManualResetEventSlim();
            // Handlers are attached through reflection because report is typed as object; the
            // delegate types have to match each class's event types, or AddEventHandler throws.
            report.GetType().GetEvent("ProcessingStateChanged").AddEventHandler(report, new ProcessingStateChangedEventHandler(s =>
            {
                Console.WriteLine("ProcessingStateChanged " + s);
                _state = s;
                if (s == (int)ReportGeneratorState.ReportViewClosed) closed.Set();
            }));
            report.GetType().GetEvent("ExceptionCaught").AddEventHandler(report, new ExceptionCaughtEventHandler((m, d) => Console.WriteLine("ExceptionCaught " + m.Trim())));

            // A Forms timer raises Tick on this thread, and only while messages are pumped, so
            // PlayUser runs between or inside the report's own calls and never on another thread.
            var user = new System.Windows.Forms.Timer { Interval = 500 };
            var step = 0;
            // step is captured by the lambda and passed by ref, so each tick continues where the
            // last one stopped. The output path is made absolute before the save dialog receives
            // it, and the penalty defaults to "0".
            user.Tick += (s, e) => PlayUser(ref step, Path.GetFullPath(args[2]), args.Length > 3 ? args[3] : "0");
            user.Start();
            // Blank lines and lines beginning with '#' are dropped; the '#' test is on the
            // untrimmed line, so an indented '#' line is still run as a call.
            var script = File.ReadAllLines(args[1]).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")).ToList();
            // The appended call saves the workbook to the given path for c01 and opens the review
            // screen for sst02 and sst02a.
            script.Add(kind == "c01" ? "SaveXlsxReport|" + args[2] : "DisplayReportView");
            foreach (var line in script)
            {
                // Just before the final call, pending messages are pumped so queued state events
                // are printed, and then the state the script reached is shown.
                if (line == script.Last())
                {
                    Application.DoEvents();
                    Console.WriteLine("ProcessingState " + report.GetType().GetProperty("ProcessingState").GetValue(report));
                }
                try
                {
                    Call(report, line);
                }
                catch (Exception ex)
                {
                    // A failing line is reported and the script goes on. Reflection wraps the
                    // called member's exception, so the inner message is shown when there is one.
                    Console.WriteLine(line + " -> " + (ex.InnerException ?? ex).Message);
                }
            }
            // Stopping the timer ends the scripted user once the final call has returned.
            user.Stop();
            // For c01 only, messages are pumped every 100 ms, up to 600 times (about 60 s), until
            // closed is set; for sst02 and sst02a the condition is false at once.
            for (var t = 0; kind == "c01" && t < 600 && !closed.IsSet; t++, Thread.Sleep(100)) Application.DoEvents();
            Console.WriteLine("ProcessingState " + report.GetType().GetProperty("ProcessingState").GetValue(report) + ", " + args[2] + (File.Exists(args[2]) ? " saved" : " not saved"));
            return 0;
        }

        /// <summary>"Name=value" sets a property; "Name|arg|…" calls the method, each argument converted to its parameter's type.</summary>
        private static void Call(object target, string line)
        {
            var eq = line.IndexOf('=');
            // A line is an assignment only if '=' follows at least one character and no '|'
            // appears, so "Method|a=b" is treated as a call.
            if (eq > 0 && line.IndexOf('|') < 0)
            {
                // The value is passed as a string, so this form sets only string properties; any
                // other property type makes SetValue throw.
                target.GetType().GetProperty(line.Substring(0, eq)).SetValue(target, line.Substring(eq + 1));
                return;
            }
            var parts = line.Split('|');
            var method = target.GetType().GetMethod(parts[0]);
            // Arguments match parameters by position: parameter i takes parts[i + 1], converted
            // with the invariant culture, so "SetRate|6.5" gives 6.5 to a double parameter under
            // any locale. Fewer parts than parameters throws IndexOutOfRangeException, and extra
            // parts are ignored.
            var values = method.GetParameters().Select((p, i) => Convert.ChangeType(parts[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            method.Invoke(target, values);
        }

        /// <summary>One step of the screen's user a tick: answers the save dialog and message boxes, then works the form.</summary>
        private static void PlayUser(ref int step, string pdfPath, string penalty)
        {
            // The review screen is the open form whose name starts with SST02; the last other open
            // form is taken as a dialog above it.
            var forms = Application.OpenForms.Cast<Form>().ToList();
            var view = forms.FirstOrDefault(f => f.Name.StartsWith("SST02"));
            var dialog = forms.LastOrDefault(f => f != view);
            // While no such screen is open, including for c01, the tick does nothing and step
            // stays where it is.
            if (view == null) return;
            if (dialog != null)
            {
                // A dialog that is hidden or has no controls yet is left for a later tick.
                if (!dialog.Visible || dialog.Controls.Count == 0) return;
                var controls = FormUtils.GetControls<Control>(dialog).ToList();
                if (controls.OfType<ComboBox>().Any())
                {
                    // A dialog with a combo box is treated as the save dialog. The file name goes
                    // into the last control whose type is exactly ComboBox: the main path at step
                    // 9 (right after Generate PDF advanced the step) and otherwise the draft path,
                    // so out.pdf becomes out.draft.pdf.
                    controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = step == 9 ? pdfPath : Path.ChangeExtension(pdfPath, ".draft.pdf");
                    // BeginInvoke queues the click, so whatever modal work it triggers runs after
                    // this tick has returned rather than inside the timer handler.
                    dialog.BeginInvoke((Action)controls.OfType<Button>().First(b => b.Text == "Save").PerformClick);
                }
                else
                {
                    // Any other dialog is treated as a message box and answered with its first Yes
                    // or OK button; if it has neither, First throws.
                    var answer = controls.OfType<Button>().First(b => b.Text == "Yes" || b.Text == "OK");
                    Console.WriteLine("message box \"" + dialog.Text + "\": " + answer.Text);
                    dialog.BeginInvoke((Action)answer.PerformClick);
                }
                // Answering a dialog never advances step; the sequence resumes on a later tick
                // once the dialog is gone.
                return;
            }
            // Controls are matched by Name or by Text, so buttons can be found by their caption.
            Func<string, Control> find = name => FormUtils.GetControls<Control>(view).First(c => c.Name == name || c.Text == name);
            // Step 0 runs on the first tick that sees the screen with no dialog. Steps 1 to 7 only
            // advance the counter, which gives the screen seven ticks (about 3.5 s at 500 ms)
            // before Generate PDF.
            if (step == 0)
            {
                PrintFigures(view);
                var box = find("uxTextboxPenaltyAmount");
                box.Text = penalty;
                // OnLeave is protected, so it is invoked through reflection to raise Leave as if
                // focus had left the box, letting the screen take in the typed penalty.
                typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
                foreach (var declarant in FormUtils.GetControls<TextBox>(view).Where(t => t.Name.Contains("Declarant") && !t.ReadOnly))
                    declarant.Text = declarant.Name.Replace("uxTextbox", "");
                Console.WriteLine("typed penalty " + penalty + ": " + string.Join(", ", FormUtils.GetControls<TextBox>(view).Where(t => t.Name.Contains("Penalty") || t.Name.Contains("TotalTaxPayable")).Select(t => t.Name + " " + t.Text)));
            }
            else if (step == 8) view.BeginInvoke((Action)((Button)find("Generate PDF")).PerformClick);
            else if (step == 9 && _state == (int)ReportGeneratorState.PdfCompleted) view.BeginInvoke((Action)((Button)find("Generate as Draft")).PerformClick);
            else if (step == 10 && _state == (int)ReportGeneratorState.DraftPdfCompleted) view.Close();
            else if (step == 9 || step == 10) return;
            // Steps 9 and 10 advance only once _state reports the matching PDF as completed; until
            // then the tick returns before this increment.
            step++;
        }

        private static void PrintFigures(Form view)
        {
            // Only visible boxes with text other than "0.00" are printed.
            foreach (var box in FormUtils.GetControls<TextBox>(view).Where(t => t.Visible && t.Text.Length > 0 && t.Text != "0.00"))
                Console.WriteLine(box.Name + ": " + box.Text);
            // Each grid row is printed as the formatted values of its visible columns, joined by "
            // | ".
            foreach (var grid in FormUtils.GetControls<DataGridView>(view))
                foreach (DataGridViewRow row in grid.Rows)
                    Console.WriteLine("B1: " + string.Join(" | ", row.Cells.Cast<DataGridViewCell>().Where(c => c.OwningColumn.Visible).Select(c => c.FormattedValue)));
        }
    }
}
