using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The one UI thread of the WinForms tests, as a host has one. Mono's WindowsFormsSynchronizationContext
    /// posts every await's continuation to one control, made on the thread that first touched WinForms, so
    /// this thread makes it before any test runs.
    /// </summary>
    internal static class UiThread
    {
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        [ModuleInitializer]
        internal static void Start()
        {
            var thread = new Thread(() => { foreach (var work in Work.GetConsumingEnumerable()) work(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Run(() => SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext()), TimeSpan.FromMinutes(1), "no UI thread");
        }

        /// <summary>Runs the action on the UI thread and waits for it; fails with the given text if it hangs.</summary>
        public static void Run(Action action, TimeSpan timeout, string hangs)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            Work.Add(() =>
            {
                try { action(); }
                catch (Exception ex) { error = ex; }
                done.Set();
            });
            Assert.True(done.Wait(timeout), hangs);
            if (error != null) throw new Exception(error.Message, error);
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>net48 lacks the attribute; the compiler only needs it to stand.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
