using System;
using System.Linq;
using System.Reflection;

namespace HostExample
{
    /// <summary>
    /// Plays the host application (the accounting program, Visual FoxPro or a script) for the suite's
    /// COM-visible libraries. With no COM here it creates their classes directly. The first argument
    /// names one example class of this program (one file per library); the others are its input.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            var examples = typeof(Program).Assembly.GetTypes().Where(t => t.GetMethod("Run", new[] { typeof(string[]) }) != null).ToList();
            var example = examples.FirstOrDefault(t => args.Length > 0 && t.Name.Equals(args[0], StringComparison.OrdinalIgnoreCase));
            if (example == null)
            {
                Console.Error.WriteLine("usage: HostExample <" + string.Join("|", examples.Select(t => t.Name.ToLowerInvariant())) + "> [arguments]");
                return 2;
            }
            try
            {
                return (int)example.GetMethod("Run").Invoke(null, new object[] { args.Skip(1).ToArray() });
            }
            catch (TargetInvocationException ex)
            {
                Console.Error.WriteLine(ex.InnerException);
                return 1;
            }
        }
    }
}
