/*
 * Checks the fixer's rules against the current user's registry and a temp folder. Rules are added
 * to Program.Fixer, CheckAnyNeedFix reports whether any rule is unmet, and ApplyFixes brings every
 * rule into line. Dispose removes the test key and folder, so runs don't affect each other.
 */
using System;
using System.IO;
using IxsaTro.Tool.VfpOleDbFixer;
using Microsoft.Win32;
using Xunit;

namespace Tests.VfpOleDbFixer
{
    public class FixerTests : IDisposable
    {
        /// <summary>
        /// All registry rules live under this key, so deleting its tree in Dispose undoes every
        /// change the test made.
        /// </summary>
        private const string Key = @"SOFTWARE\Classes\IxsaTroFixerTest";
        /// <summary>
        /// Unique per instance, and the driver path under it doesn't exist yet, so the file rule
        /// starts out unmet.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "vfpfixer-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            if (Directory.Exists(_dir)) Directory.Delete(_dir, true);
        }

        [Fact]
        public void ChecksAndFixesTheDriverFileAndRegistryEntries()
        {
            var dll = Path.Combine(_dir, "Ole DB", "vfpoledb.dll");
            Registry.CurrentUser.CreateSubKey(Key + @"\Stale").Dispose();
            // The file rule writes the named embedded resource to the path, creating the missing
            // folders, and later compares the file's bytes with it.
            Program.Fixer.AddFixerFileMustExist("IxsaTro.Tool.VfpOleDbFixer.Resources.vfpoledb.dll", dll);
            Program.Fixer.AddFixerRegKeyMustNotExist(RegistryHive.CurrentUser, RegistryView.Registry32, Key + @"\Stale");
            // A null value name targets the key's default value.
            Program.Fixer.AddFixerRegValueMustMatch(RegistryHive.CurrentUser, RegistryView.Registry32, Key + @"\ProgID", null, "VFPOLEDB.1");
            // The value -1 is stored as a DWord and reads back as the int -1, as asserted below.
            Program.Fixer.AddFixerRegValueMustMatch(RegistryHive.CurrentUser, RegistryView.Registry32, Key, "OLEDB_SERVICES", -1, RegistryValueKind.DWord);
            Program.Fixer.AddFixerRegKeyMustExist(RegistryHive.CurrentUser, RegistryView.Registry32, Key + @"\Programmable");
            Assert.True(Program.Fixer.CheckAnyNeedFix());

            Program.Fixer.ApplyFixes();
            Assert.False(Program.Fixer.CheckAnyNeedFix());
            Assert.StartsWith("Placeholder for vfpoledb.dll", File.ReadAllText(dll));
            Assert.Null(Registry.CurrentUser.OpenSubKey(Key + @"\Stale"));
            using (var key = Registry.CurrentUser.OpenSubKey(Key))
                Assert.Equal(-1, key.GetValue("OLEDB_SERVICES"));

            // a file of the same size whose bytes differ, or a changed value, needs the fix again
            var bytes = File.ReadAllBytes(dll);
            bytes[0] ^= 1;
            File.WriteAllBytes(dll, bytes);
            Assert.True(Program.Fixer.CheckAnyNeedFix());
            Program.Fixer.ApplyFixes();
            Assert.False(Program.Fixer.CheckAnyNeedFix());
            // The comparison is case-sensitive: "vfpoledb.1" differs from "VFPOLEDB.1", so the
            // rule is flagged again.
            using (var key = Registry.CurrentUser.CreateSubKey(Key + @"\ProgID"))
                key.SetValue(null, "vfpoledb.1");
            Assert.True(Program.Fixer.CheckAnyNeedFix());
        }
    }
}
