using System;
using System.Runtime.InteropServices;

namespace WELTERIA.Client.VFP;

public partial class VfpAppMessageHandler {
    /// <summary>
    /// Loads the COM server's dll, hands its exported procName (e.g. DllRegisterServer) as a
    /// TDelegate to the action, and frees the dll again.
    /// </summary>
    private static void RunComServerAction<TDelegate>(string dllPath, string procName, Action<TDelegate, string> action) {
        IntPtr hModule = LoadLibrary(dllPath);
        if(hModule == IntPtr.Zero) {
            throw new DllNotFoundException($"Cannot load '{dllPath}'");
        }

        try {
            IntPtr procAddress = GetProcAddress(hModule, procName);
            if(procAddress == IntPtr.Zero) {
                throw new EntryPointNotFoundException($"'{procName}' not found in '{dllPath}'");
            }

            action(Marshal.GetDelegateForFunctionPointer<TDelegate>(procAddress), procName);
        } finally {
            FreeLibrary(hModule);
        }
    }
}
