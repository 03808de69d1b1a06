/*
 * Dispatches a command-line verb to one ZipHelper and prints what it returns, with exit code 0 on
 * success and 1 otherwise. The stepzip verb drives the helper's step-by-step API in the order it
 * needs. PrepareZipFolder runs first, then ZipNextFile runs while ProcessedFiles is below
 * TotalFiles, and the loop stops at the first nonzero LastResult. FinalizeZip closes the archive.
 * Any nonzero LastResult left at the end is printed with LastError.
 */
using System;
using BRIRITOR.Utility.Zip;

namespace HostExample
{
    /// <summary>
    /// zip zip &lt;folder&gt; &lt;zip&gt; | zip unzip &lt;zip&gt; &lt;folder&gt; | zip list &lt;zip&gt; | zip stepzip &lt;folder&gt; &lt;zip&gt;:
    /// calls the zip helper as the host's script does and prints what it returns.
    /// </summary>
    internal static class Zip
    {
        public static int Run(string[] args)
        {
            var zip = new ZipHelper();
            bool ok = true;
            // args must hold every index the chosen verb reads, starting with args[0], or an
            // IndexOutOfRangeException escapes.
            switch (args[0].ToLowerInvariant())
            {
                case "zip":
                    ok = zip.ZipFolder(args[1], args[2]);
                    Console.WriteLine($"ZipFolder: {ok}" + (ok ? $", {zip.GetZipEntryCount(args[2])} entries" : ""));
                    break;
                case "unzip":
                    ok = zip.UnzipToFolderOverwrite(args[1], args[2]);
                    Console.WriteLine($"UnzipToFolderOverwrite: {ok}");
                    break;
                case "list":
                    ok = zip.IsValidZip(args[1]);
                    Console.WriteLine($"IsValidZip: {ok}" + (ok ? $", {zip.GetZipEntryCount(args[1])} entries" : ""));
                    // ListZipContents gives one string with the entries separated by semicolons,
                    // which is split here to print one entry per line.
                    if (ok) foreach (var entry in zip.ListZipContents(args[1]).Split(';'))
                        Console.WriteLine("  " + entry);
                    break;
                case "stepzip":
                    Console.WriteLine($"PrepareZipFolder: {zip.PrepareZipFolder(args[1], args[2])} files");
                    while (zip.ProcessedFiles < zip.TotalFiles)
                    {
                        zip.ZipNextFile();
                        if (zip.LastResult != 0) break;
                        Console.WriteLine($"  {zip.ProgressPercent,3}% {zip.ProcessedFiles}/{zip.TotalFiles} {zip.CurrentFileName}");
                    }
                    // Because && short-circuits, FinalizeZip runs only when no step left a nonzero
                    // LastResult.
                    ok = zip.LastResult == 0 && zip.FinalizeZip();
                    Console.WriteLine($"FinalizeZip: {ok}");
                    break;
            }
            if (zip.LastResult != 0) Console.WriteLine($"LastResult={zip.LastResult} LastError={zip.LastError}");
            return ok ? 0 : 1;
        }
    }
}
