// Stand-in for the web browser that the GST client (012) opens on the sign-in page. It fetches the address
// it is given, as a browser would on opening it, and prints the page's text. Mono reaches it through the
// IExplore.exe launcher beside this file (see the README).
using System;
using System.Net;
using System.Text.RegularExpressions;

namespace Browser
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            try
            {
                var page = new WebClient().DownloadString(args[0]);
                Console.WriteLine("browser: " + args[0] + ": " + Regex.Replace(page, "<[^>]*>", "").Trim());
                return 0;
            }
            catch (WebException ex)
            {
                Console.Error.WriteLine("browser: " + args[0] + ": " + ex.Message);
                return 1;
            }
        }
    }
}
