using System;

namespace GarbeVel.Client
{
    public class Logger
    {
        public static void WriteLine(string message)
        {
#if DEBUG
            Console.WriteLine(message);
#endif
        }
    }
}
