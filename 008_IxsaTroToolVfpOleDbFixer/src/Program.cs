/*
 * Deploys an embedded vfpoledb.dll into the Common Files "System\Ole DB" folder, removes a few
 * per-user class keys and makes a fixed set of 32-bit machine-wide registry keys and values match
 * expected data. Main fills the shared static Fixer list in a fixed order. Unless run with
 * "applyfix", it first asks whether any fixer needs work and exits with 0 if none does. If work is
 * needed and the token owner is not the built-in Administrators group, it relaunches itself with
 * "runas" and "applyfix" and returns the child's exit code. An elevated run applies, in list
 * order, each fixer whose check still reports a mismatch, and every step goes to a timestamped log
 * beside the executable.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using Microsoft.Win32;
using IxsaTro.Tool.VfpOleDbFixer.Properties;

namespace IxsaTro.Tool.VfpOleDbFixer
{
    internal static class Program
    {
        #region Privates

        /// <summary>
        /// Cached by OleDbFolderPath on first read; null means not yet computed.
        /// </summary>
        private static string _oleDbFolderPath;

        /// <summary>
        /// Cached by VfpOleDbDllFilepath on first read; this path is both the deploy target and the
        /// InprocServer32 value.
        /// </summary>
        private static string _vfpOleDbDllFilepath;

        /// <summary>
        /// Cached by LogFilepath; the elevated child resolves the same path because it runs the
        /// same executable.
        /// </summary>
        private static string _logFilepath;

        #endregion

        /// <summary>
        /// Exit codes are 0 when nothing needs fixing or fixes ran, and -1 on an exception or
        /// missing rights in an "applyfix"/"checkuac" run. After a relaunch it is whatever the
        /// elevated child returned.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                // A mode is set only for exactly one argument, matched case-insensitively:
                // "ApplyFix" sets isApplyFix, while "applyfix x" sets neither flag and runs the
                // normal check path.
                var isApplyFix = 1 == args.Length && "applyfix" == args[0].ToLower();
                var isCheckUAC = 1 == args.Length && "checkuac" == args[0].ToLower();

                // Log
                if (!isApplyFix)
                {
                    // Only the top-level run clears the log, so the elevated "applyfix" child
                    // appends to the file its parent just started and both runs read as one log.
                    InitLog();
                }

                WriteLog($"Apply Fix: {isApplyFix}");
                WriteLog($"Check UAC: {isCheckUAC}");
                // Reading this property also computes and caches OleDbFolderPath, which it builds
                // on.
                WriteLog($"VfpOleDb filepath: {VfpOleDbDllFilepath}");

                //
                // Init fixer(s):
                // 

                // File(s) must exist; the order of the files is important
                Fixer.AddFixerFileMustExist("IxsaTro.Tool.VfpOleDbFixer.Resources.vfpoledb.dll", VfpOleDbDllFilepath);

                // Registry(s) must NOT exist; the order of the Registry is important
                Fixer.AddFixerRegKeyMustNotExist(RegistryHive.CurrentUser, RegistryView.Registry32, @"SOFTWARE\Classes\TypeLib\{50BAEECA-ED25-11D2-B97B-000000000000}");
                // These per-user class keys are removed with their whole subtree in both registry
                // views, because HKEY_CLASSES_ROOT prefers per-user entries over machine-wide
                // ones. Leftovers here would shadow the HKLM registration below.
                Fixer.AddFixerRegKeyMustNotExist(RegistryHive.CurrentUser, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEED9-ED25-11D2-B97B-000000000000}");
                Fixer.AddFixerRegKeyMustNotExist(RegistryHive.CurrentUser, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEEDA-ED25-11D2-B97B-000000000000}");
                Fixer.AddFixerRegKeyMustNotExist(RegistryHive.CurrentUser, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEEDB-ED25-11D2-B97B-000000000000}");
                Fixer.AddFixerRegKeyMustNotExist(RegistryHive.CurrentUser, RegistryView.Registry64, @"SOFTWARE\Classes\TypeLib\{50BAEECA-ED25-11D2-B97B-000000000000}");
                Fixer.AddFixerRegKeyMustNotExist(RegistryHive.CurrentUser, RegistryView.Registry64, @"SOFTWARE\Classes\CLSID\{50BAEED9-ED25-11D2-B97B-000000000000}");
                Fixer.AddFixerRegKeyMustNotExist(RegistryHive.CurrentUser, RegistryView.Registry64, @"SOFTWARE\Classes\CLSID\{50BAEEDA-ED25-11D2-B97B-000000000000}");
                Fixer.AddFixerRegKeyMustNotExist(RegistryHive.CurrentUser, RegistryView.Registry64, @"SOFTWARE\Classes\CLSID\{50BAEEDB-ED25-11D2-B97B-000000000000}");

                // Registry(s) must be match; the order of the Registry(s) is important
                // Write as as follows to avoid STAInfo.txt(OleMsgClient) to report failure when fixing this:
                //   [HKEY_LOCALMACHINE_WOW64_32\Software\Classes\VFPOLEDB]
                //   @="Microsoft OLE DB Provider for Visual FoxPro"
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\VFPOLEDB", null, @"Microsoft OLE DB Provider for Visual FoxPro");
                // The short overload stores a REG_SZ string, and a null name targets the key's
                // default value, shown as "@" in .reg notation.
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\VFPOLEDB\CLSID", null, @"{50BAEED9-ED25-11D2-B97B-000000000000}");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\VFPOLEDB\CurVer", null, @"VFPOLEDB.1");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\VFPOLEDB.1", null, @"Microsoft OLE DB Provider for Visual FoxPro");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\VFPOLEDB.1\CLSID", null, @"{50BAEED9-ED25-11D2-B97B-000000000000}");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\Vfpoledb.ConnectionPage", null, @"VfpOLEDBConnectionPage Class");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\Vfpoledb.ConnectionPage\CLSID", null, @"{50BAEEDB-ED25-11D2-B97B-000000000000}");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\Vfpoledb.ConnectionPage\CurVer", null, @"vfpOLEDBDLink.ConnectionPage.1");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\Vfpoledb.ConnectionPage.1", null, @"VfpOLEDBConnectionPage Class");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\Vfpoledb.ConnectionPage.1\CLSID", null, @"{50BAEEDB-ED25-11D2-B97B-000000000000}");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\VFPOLEDB.ErrorLookup", null, @"VFPOLEDB Error Lookup");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\VFPOLEDB.ErrorLookup\CLSID", null, @"{50BAEEDA-ED25-11D2-B97B-000000000000}");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\VFPOLEDB.ErrorLookup.1", null, @"VFPOLEDB Error Lookup");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\VFPOLEDB.ErrorLookup.1\CLSID", null, @"{50BAEEDA-ED25-11D2-B97B-000000000000}");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEED9-ED25-11D2-B97B-000000000000}", null, @"VFPOLEDB");
                // This is the only DWORD entry. The boxed int -1 is compared with Equals against
                // GetValue's result, which returns a DWORD as int, so a stored 0xFFFFFFFF reads
                // back as -1 and matches.
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEED9-ED25-11D2-B97B-000000000000}", "OLEDB_SERVICES", -1, RegistryValueKind.DWord);
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEED9-ED25-11D2-B97B-000000000000}\ExtendedErrors", null, @"Extended Error Service");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEED9-ED25-11D2-B97B-000000000000}\ExtendedErrors\{50BAEEDA-ED25-11D2-B97B-000000000000}", null, @"VFPOLEDB Error Lookup");
                // Only the presence of this key is enforced; its values are neither checked nor
                // written.
                Fixer.AddFixerRegKeyMustExist(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEED9-ED25-11D2-B97B-000000000000}\Implemented Categories");
                // The server path is the same computed path the file fixer deploys to, so the
                // registration always points at the copied DLL.
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEED9-ED25-11D2-B97B-000000000000}\InprocServer32", null, VfpOleDbDllFilepath);
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEED9-ED25-11D2-B97B-000000000000}\InprocServer32", @"ThreadingModel", @"Both");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEED9-ED25-11D2-B97B-000000000000}\OLE DB Provider", null, @"Microsoft OLE DB Provider for Visual FoxPro");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEED9-ED25-11D2-B97B-000000000000}\ProgID", null, @"VFPOLEDB.1");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEED9-ED25-11D2-B97B-000000000000}\TypeLib", null, @"{50BAEECA-ED25-11D2-B97B-000000000000}");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEED9-ED25-11D2-B97B-000000000000}\VersionIndependentProgID", null, @"VFPOLEDB");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEEDA-ED25-11D2-B97B-000000000000}", null, @"VFPOLEDB Error Lookup");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEEDA-ED25-11D2-B97B-000000000000}\InprocServer32", null, VfpOleDbDllFilepath);
                // The string comparison is ordinal and case-sensitive, so only exactly "both"
                // counts as a match here; a stored "Both" would be reported and rewritten.
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEEDA-ED25-11D2-B97B-000000000000}\InprocServer32", @"ThreadingModel", @"both");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEEDA-ED25-11D2-B97B-000000000000}\ProgID", null, @"VFPOLEDB.ErrorLookup.1");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEEDA-ED25-11D2-B97B-000000000000}\VersionIndependentProgID", null, @"VFPOLEDB.ErrorLookup");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEEDB-ED25-11D2-B97B-000000000000}", null, @"VfpOLEDBConnectionPage Class");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEEDB-ED25-11D2-B97B-000000000000}\InprocServer32", null, VfpOleDbDllFilepath);
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEEDB-ED25-11D2-B97B-000000000000}\InprocServer32", @"ThreadingModel", @"Both");
                Fixer.AddFixerRegKeyMustExist(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\CLSID\{50BAEEDB-ED25-11D2-B97B-000000000000}\Programmable");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\TypeLib\{50BAEECA-ED25-11D2-B97B-000000000000}\1.0", null, @"Microsoft OLE DB Provider for Visual FoxPro 7.0 Type Library");
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\TypeLib\{50BAEECA-ED25-11D2-B97B-000000000000}\1.0\0\win32", null, VfpOleDbDllFilepath);
                // FLAGS is kept as the string "0", not as a DWORD, because the string overload is
                // used.
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\TypeLib\{50BAEECA-ED25-11D2-B97B-000000000000}\1.0\FLAGS", null, @"0");
                // HELPDIR receives the folder path as Path.Combine produced it, with no trailing
                // separator.
                Fixer.AddFixerRegValueMustMatch(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\Classes\TypeLib\{50BAEECA-ED25-11D2-B97B-000000000000}\1.0\HELPDIR", null, OleDbFolderPath);

                // Check fixes if is not apply fix
                if (!isApplyFix)
                {
                    // This check pass runs only in the top-level process. An "applyfix" child
                    // skips it and relies on ApplyFixes checking each item itself.
                    WriteLog($"Checking for fixes...");
                    // CheckAnyNeedFix stops at the first fixer that reports a mismatch, so a clean
                    // system returns 0 without ever asking for elevation.
                    if (!Fixer.CheckAnyNeedFix())
                    {
                        WriteLog($"No fixing required.");
                        return 0;
                    }
                    WriteLog($"Fixing needed.");
                }

                // Check elevation rights
                WriteLog($"Checking elevated rights...");
                // Elevation is judged by whether the process token's owner SID is the built-in
                // Administrators group, not by group membership.
                if (!WindowsIdentity.GetCurrent().Owner.IsWellKnown(WellKnownSidType.BuiltinAdministratorsSid))
                {
                    WriteLog($"User has no elevated rights.");
                    // In an "applyfix" run, this process is already the relaunched child, so
                    // returning -1 here stops endless relaunching. "checkuac" lets a caller probe
                    // rights without any prompt.
                    if (isApplyFix || isCheckUAC)
                    {
                        return -1;
                    }

                    // The same executable is started with "applyfix" and the "runas" verb, which
                    // makes the shell ask for elevation. Declining the prompt makes Process.Start
                    // throw, ending in the catch with -1.
                    var psi = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName, "applyfix")
                    {
                        Verb = "runas"
                    };

                    WriteLog($"Request for elevated rights.");

                    var p = Process.Start(psi);
                    p.WaitForExit();

                    // The parent's exit code mirrors the child's, so a caller sees 0 or -1 from
                    // either process.
                    return p.ExitCode;
                }

                // Both an elevated top-level run and an "applyfix" child reach this point.
                WriteLog($"Elevated rights granted. Applying fixes...");

                // Apply fixes
                Fixer.ApplyFixes();

                WriteLog($"Fixes applied.");
            }
            catch (Exception ex)
            {
                // The full exception text, including stack, is logged. Exceptions from deploying
                // the DLL reach this point; registry fixers swallow their own.
                WriteLog($"EXCEPTION: {ex}");
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Resolves to "&lt;Common Program Files&gt;\System\Ole DB" once per process and returns
        /// the cached string afterwards.
        /// </summary>
        private static string OleDbFolderPath
        {
            get
            {
                if (null == _oleDbFolderPath)
                {
                    _oleDbFolderPath = Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles),
                        "System",
                        "Ole DB");
                }
                return _oleDbFolderPath;
            }
        }

        /// <summary>
        /// Joins the folder path with "vfpoledb.dll", computed once.
        /// </summary>
        private static string VfpOleDbDllFilepath
        {
            get
            {
                if (null == _vfpOleDbDllFilepath)
                {
                    _vfpOleDbDllFilepath = Path.Combine(OleDbFolderPath, "vfpoledb.dll");
                }
                return _vfpOleDbDllFilepath;
            }
        }

        /// <summary>
        /// Appends ".log" to the running executable's full path, for example "C:\Tools\Fixer.exe"
        /// becomes "C:\Tools\Fixer.exe.log".
        /// </summary>
        private static string LogFilepath
        {
            get
            {
                if (null == _logFilepath)
                {
                    _logFilepath = Process.GetCurrentProcess().MainModule.FileName + ".log";
                }
                return _logFilepath;
            }
        }

        /// <summary>
        /// Deletes the previous log. Any failure is ignored, so a locked or unwritable file just
        /// leaves later writes appending or failing silently.
        /// </summary>
        private static void InitLog()
        {
            try
            {
                File.Delete(LogFilepath);
            }
            catch { }
        }

        /// <summary>
        /// Opens, appends and closes the file on each call, prefixing a local timestamp with
        /// milliseconds. Errors are swallowed so logging can never abort a fix.
        /// </summary>
        private static void WriteLog(string msg)
        {
            try
            {
                File.AppendAllText(LogFilepath, $"[{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")}] {msg}{Environment.NewLine}");
            }
            catch { }
        }

        #region Fixer

        /// <summary>
        /// Each subclass instance checks one condition (CheckNeedFix) and repairs it (ApplyFix).
        /// All instances live in one static list shared across the process. List order is execution
        /// order, so registering the DLL file first means it is copied before the registry entries
        /// pointing at it are written.
        /// </summary>
        public abstract class Fixer
        {
            #region Publics

            public abstract bool CheckNeedFix();
            public abstract void ApplyFix();

            #endregion

            #region Privates

            /// <summary>
            /// The list keeps every registration for the process lifetime with no de-duplication.
            /// Registering the same item twice would check and apply it twice.
            /// </summary>
            private static List<Fixer> _fixers = new List<Fixer>();

            #endregion

            #region Static helpers

            static public void AddFixerFileMustExist(string resName, string dstFilepath)
            {
                _fixers.Add(new FileMustExist(resName, dstFilepath));
            }

            static public void AddFixerRegKeyMustExist(RegistryHive registryHive, RegistryView registryView, string subKey)
            {
                _fixers.Add(new RegFixer.KeyMustExist(registryHive, registryView, subKey));
            }

            static public void AddFixerRegKeyMustNotExist(RegistryHive registryHive, RegistryView registryView, string subKey)
            {
                _fixers.Add(new RegFixer.KeyMustNotExist(registryHive, registryView, subKey));
            }

            /// <summary>
            /// A convenience overload that stores the value as RegistryValueKind.String.
            /// </summary>
            static public void AddFixerRegValueMustMatch(RegistryHive registryHive, RegistryView registryView, string subKey, string name, string value)
            {
                AddFixerRegValueMustMatch(registryHive, registryView, subKey, name, value, RegistryValueKind.String);
            }

            static public void AddFixerRegValueMustMatch(RegistryHive registryHive, RegistryView registryView, string subKey, string name, object value, RegistryValueKind valueKind)
            {
                _fixers.Add(new RegFixer.ValueMustMatch(registryHive, registryView, subKey, name, value, valueKind));
            }

            /// <summary>
            /// Returns true as soon as one fixer reports a mismatch; the remaining fixers are not
            /// checked.
            /// </summary>
            static public bool CheckAnyNeedFix()
            {
                return _fixers.Any(fixer => fixer.CheckNeedFix());
            }

            /// <summary>
            /// Each fixer is checked again right before applying, so items that already match are
            /// left untouched. An exception thrown by ApplyFix ends the loop and leaves later
            /// fixers unapplied.
            /// </summary>
            static public void ApplyFixes()
            {
                foreach (var fixer in _fixers)
                {
                    if (fixer.CheckNeedFix())
                    {
                        fixer.ApplyFix();
                    }
                }
            }

            #endregion

            /// <summary>
            /// Ensures the destination file exists and is byte-identical to the named manifest
            /// resource of this assembly.
            /// </summary>
            private class FileMustExist : Fixer
            {
                #region Local

                private readonly string _resName;
                private readonly string _dstFilepath;

                #endregion

                public FileMustExist(string resName, string dstFilepath)
                {
                    _resName = resName;
                    _dstFilepath = dstFilepath;
                }

                /// <summary>
                /// A missing file or a length mismatch means a fix is needed. Otherwise both
                /// streams are compared in 4096-byte chunks. For a 10000-byte resource, the loop
                /// runs at i = 0, 4096 and 8192, and the last reads return 1808 bytes each.
                /// </summary>
                public override bool CheckNeedFix()
                {
                    try
                    {
                        // Not exist
                        if (!File.Exists(_dstFilepath))
                        {
                            return true;
                        }

                        // Check file equals
                        using (var resFileStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(_resName))
                        {
                            using (var dstFileStream = File.OpenRead(_dstFilepath))
                            {
                                // File size not match
                                if (resFileStream.Length != dstFileStream.Length)
                                {
                                    return true;
                                }

                                var resFileBuff = new byte[4096];
                                var dstFileBuff = new byte[resFileBuff.Length];

                                // The loop advances by the buffer size rather than by the bytes
                                // actually read, so it runs ceil(Length / 4096) times.
                                for(var i = 0; i < resFileStream.Length; i += resFileBuff.Length)
                                {
                                    var resCount = resFileStream.Read(resFileBuff, 0, resFileBuff.Length);
                                    var dstCount = dstFileStream.Read(dstFileBuff, 0, dstFileBuff.Length);

                                    // Read file fail
                                    if (resCount != dstCount)
                                    {
                                        return true;
                                    }

                                    // Check if not match
                                    for(var j = 0; j < resCount; j++)
                                    {
                                        // File content not match
                                        if (resFileBuff[j] != dstFileBuff[j])
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }

                        return false;
                    }
                    catch {
                        return false;
                    }
                }

                /// <summary>
                /// Creates the target folder if needed, then truncates or creates the destination
                /// and copies the whole resource into it. If the resource stream is null, nothing
                /// is written or logged. Exceptions are rethrown and stop ApplyFixes.
                /// </summary>
                public override void ApplyFix()
                {
                    try
                    {
                        // Load resource stream
                        using (var resFileStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(_resName))
                        {
                            if (null != resFileStream)
                            {
                                // Create folder if not exist
                                if (!Directory.Exists(Path.GetDirectoryName(_dstFilepath)))
                                {
                                    WriteLog($"Creating directory: {Path.GetDirectoryName(_dstFilepath)}");
                                    Directory.CreateDirectory(Path.GetDirectoryName(_dstFilepath));
                                    WriteLog($"Directory created.");
                                }

                                WriteLog($"Deploying VfpOleDb driver to: {_dstFilepath}");

                                // Overwrite file
                                using (var dstFileStream = File.Create(_dstFilepath))
                                {
                                    resFileStream.CopyTo(dstFileStream);
                                }

                                WriteLog($"VfpOleDb driver deployed.");
                            }
                        }
                    }
                    catch { throw; }
                }
            }

            /// <summary>
            /// Holds the hive and view, and opens the base key for each check or apply call,
            /// handing it to the subclass. With RegistryView.Registry32, keys resolve in the 32-bit
            /// view regardless of the process bitness.
            /// </summary>
            private abstract class RegFixer : Fixer
            {
                #region Local

                private readonly RegistryHive _registryHive;
                private readonly RegistryView _registryView;

                #endregion

                #region To override

                abstract protected bool CheckNeedFix(RegistryKey regKeyRoot);
                abstract protected void ApplyFix(RegistryKey regKeyRoot);

                #endregion

                #region Publics

                /// <summary>
                /// Name null means the key's default value. Value and ValueKind are used only by
                /// ValueMustMatch; the key fixers pass null and String.
                /// </summary>
                public string SubKey { get; }
                public string Name { get; }
                public object Value { get; }
                public RegistryValueKind ValueKind { get; }

                #endregion

                public RegFixer(RegistryHive registryHive, RegistryView registryView, string subKey, string name, object value, RegistryValueKind valueKind)
                {
                    _registryHive = registryHive;
                    _registryView = registryView;
                    SubKey = subKey;
                    Name = name;
                    Value = value;
                    ValueKind = valueKind;
                }

                /// <summary>
                /// Opens the base key, delegates, and disposes it. A failure to open the base key
                /// reports that no fix is needed.
                /// </summary>
                public override bool CheckNeedFix()
                {
                    try {
                        using (var regKeyRoot = RegistryKey.OpenBaseKey(_registryHive, _registryView))
                        {
                            return CheckNeedFix(regKeyRoot);
                        }
                    } catch { }

                    return false;
                }

                /// <summary>
                /// Exceptions are swallowed, so a failed registry write never stops later fixers,
                /// and Main still logs "Fixes applied".
                /// </summary>
                public override void ApplyFix()
                {
                    try
                    {
                        using (var regKeyRoot = RegistryKey.OpenBaseKey(_registryHive, _registryView))
                        {
                            ApplyFix(regKeyRoot);
                        }
                    }
                    catch { }
                }

                public class KeyMustExist : RegFixer
                {
                    public KeyMustExist(RegistryHive registryHive, RegistryView registryView, string subKey)
                        : base(registryHive, registryView, subKey, null, null, RegistryValueKind.String)
                    {
                    }

                    protected override bool CheckNeedFix(RegistryKey regKeyRoot)
                    {
                        try {
                            // OpenSubKey opens read-only and returns null when the key is absent,
                            // which is what signals the need to create it.
                            using (var regKey = regKeyRoot.OpenSubKey(SubKey))
                            {
                                return null == regKey;
                            }
                        } catch { }

                        return false;
                    }

                    protected override void ApplyFix(RegistryKey regKeyRoot)
                    {
                        try
                        {
                            WriteLog($"Creating sub-key: {SubKey}");
                            // CreateSubKey opens the key if it exists or creates it along with any
                            // missing parents. The handle is disposed at once because only the
                            // key's existence matters.
                            using (regKeyRoot.CreateSubKey(SubKey, false)) { }
                            WriteLog($"Sub-key created.");
                        }
                        catch { }
                    }
                }

                public class KeyMustNotExist : RegFixer
                {
                    public KeyMustNotExist(RegistryHive registryHive, RegistryView registryView, string subKey)
                        : base(registryHive, registryView, subKey, null, null, RegistryValueKind.String)
                    {
                    }

                    protected override bool CheckNeedFix(RegistryKey regKeyRoot)
                    {
                        try
                        {
                            using (var regKey = regKeyRoot.OpenSubKey(SubKey))
                            {
                                // A key that opens means it still exists and must be deleted.
                                return null != regKey;
                            }
                        }
                        catch { }

                        return false;
                    }

                    protected override void ApplyFix(RegistryKey regKeyRoot)
                    {
                        try
                        {
                            WriteLog($"Deleting sub-key: {SubKey}");
                            // Removes the key and all its subkeys. With throwOnMissingSubKey
                            // false, a key that has already gone is not an error.
                            regKeyRoot.DeleteSubKeyTree(SubKey, false);
                            WriteLog($"Sub-key deleted.");
                        }
                        catch { }
                    }
                }

                public class ValueMustMatch : RegFixer
                {
                    public ValueMustMatch(RegistryHive registryHive, RegistryView registryView, string subKey, string name, object value, RegistryValueKind valueKind)
                        : base(registryHive, registryView, subKey, name, value, valueKind)
                    {
                    }

                    /// <summary>
                    /// A missing key gives true. A value missing on one side only gives true.
                    /// Missing on both sides gives false. Otherwise Equals decides, which is
                    /// type-sensitive, so an expected string "0" does not match a stored DWORD 0.
                    /// </summary>
                    protected override bool CheckNeedFix(RegistryKey regKeyRoot)
                    {
                        try
                        {
                            using (var regKey = regKeyRoot.OpenSubKey(SubKey))
                            {
                                if (null == regKey)
                                {
                                    return true;
                                }

                                // GetValue with a null name reads the default value and returns
                                // null when that value is not set.
                                var value = regKey.GetValue(Name);
                                if ((null == value && null != Value)
                                    || (null != value && null == Value))
                                {
                                    return true;
                                }

                                if (null == value && null == Value)
                                {
                                    return false;
                                }

                                return !Value.Equals(value);
                            }
                        }
                        catch { }

                        return false;
                    }

                    protected override void ApplyFix(RegistryKey regKeyRoot)
                    {
                        try
                        {
                            WriteLog($"Setting value to sub-key: {SubKey}");
                            // A null Name is logged as "@", the .reg notation for the default
                            // value.
                            WriteLog($"  {Name ?? "@"}={Value}");

                            // Opens the key writable, creating it and any missing parents, and
                            // then writes the value with the stored kind, replacing any existing
                            // value and its kind.
                            using (var regKey = regKeyRoot.CreateSubKey(SubKey, true))
                            {
                                regKey.SetValue(Name, Value, ValueKind);
                            }

                            WriteLog($"Value set successful.");
                        }
                        catch { }
                    }
                }
            }
        }

        #endregion
    }
}
