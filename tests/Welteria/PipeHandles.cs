using System;

namespace Tests.Welteria
{
    internal static class PipeHandles
    {
        /// <summary>
        /// Under Mono a pipe client's failed connect closes its socket, and the socket's finalizer closes that
        /// number again later, by then maybe another test's file: the tests that connect and reconnect to the
        /// service's pipe finalize those sockets before the next test runs.
        /// </summary>
        public static void FinalizeSockets()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
