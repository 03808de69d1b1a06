using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BRIRITOR.Reports.MY.Utils;
using Xunit;

namespace Tests.ReportsMY
{
    /// <summary>
    /// Plays the user of a review screen that a COM class shows modally: on the tests' UI thread, a
    /// timer answers the save dialog (with savePath) and message boxes, and runs the steps on the
    /// screen in turn, each until it returns true.
    /// </summary>
    internal static class ReviewScreen
    {
        /// <summary>Runs the action on the tests' UI thread and waits for it.</summary>
        public static void Ui(Action action) => UiThread.Run(action, TimeSpan.FromSeconds(90), "the review screen was not closed");

        public static void Run(Action show, string savePath, params Func<Form, bool>[] steps) => Ui(() =>
        {
            Exception error = null;
            var next = 0;
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var forms = Application.OpenForms.Cast<Form>().ToList();
                var view = forms.FirstOrDefault(f => f.Name.StartsWith("SST02"));
                var dialog = forms.LastOrDefault(f => f != view);
                if (view == null || dialog != null && (!dialog.Visible || dialog.Controls.Count == 0)) return;
                try
                {
                    if (dialog != null) Answer(dialog, savePath);
                    else if (next < steps.Length && steps[next](view)) next++;
                }
                catch (Exception ex)
                {
                    error = ex;
                    view.Close();
                }
            };
            timer.Start();
            show();
            timer.Dispose();
            if (error != null) throw error;
        });

        private static void Answer(Form dialog, string savePath)
        {
            var controls = FormUtils.GetControls<Control>(dialog).ToList();
            if (controls.OfType<ComboBox>().Any())
                controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = savePath;
            var button = controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Yes" || b.Text == "OK");
            dialog.BeginInvoke((Action)button.PerformClick);
        }

        public static T Find<T>(Control view, string name) where T : Control => (T)view.Controls.Find(name, true).Single();

        /// <summary>Types into a box and leaves it, as the user tabbing on.</summary>
        public static void Type(Control view, string name, string text)
        {
            var box = Find<TextBox>(view, name);
            box.Text = text;
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
        }

        /// <summary>Fills the declaration part and presses a button by its text.</summary>
        public static bool Declare(Form view, string button)
        {
            foreach (var box in FormUtils.GetControls<TextBox>(view).Where(t => t.Name.Contains("Declarant") && !t.ReadOnly))
                box.Text = "Aminah";
            view.BeginInvoke((Action)FormUtils.GetControls<Button>(view).Single(b => b.Text == button).PerformClick);
            return true;
        }
    }
}
