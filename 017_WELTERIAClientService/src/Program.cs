/*
 * Runs the client either in a console or under the service control manager. Interactive sessions
 * start ClientService directly and stop it once console input ends; otherwise MainService is
 * handed to ServiceBase.Run, which drives start and stop.
 */
using System;
using System.ServiceProcess;

namespace WELTERIA.ClientService
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        private static void Main(String[] args)
        {
            if (Environment.UserInteractive)
            {
                try
                {
                    // Sets the console flag only for this process, so it is gone when the process
                    // exits.
                    Environment.SetEnvironmentVariable("WELTERIA.ClientService.RunInConsole", "True", EnvironmentVariableTarget.Process);

                    ClientService clientService = new ClientService();

                    clientService.Start(args);

                    // Loops until a line equals exit in any letter case, or until ReadLine returns
                    // null when input closes.
                    for (String s = Console.ReadLine(); s != null && !s.Equals("exit", StringComparison.OrdinalIgnoreCase); s = Console.ReadLine())
                    {
                    }

                    clientService.Stop();
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception.ToString());
                }
            }
            else
            {
                Environment.SetEnvironmentVariable("WELTERIA.ClientService.RunInConsole", "False", EnvironmentVariableTarget.Process);

                ServiceBase[] servicesToRun = new ServiceBase[] { new MainService() };

                ServiceBase.Run(servicesToRun);
            }
        }
    }
}
