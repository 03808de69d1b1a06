/*
 * Wraps System.IO.Compression in a COM-visible class so that late-bound script callers can create,
 * inspect and extract ZIP archives. Public methods report through return values and the LastResult
 * and LastError properties instead of throwing. Most of them clear both values on entry, and a
 * failure sets LastResult to -1 and copies the exception message. The one-shot methods open and
 * dispose an archive within a single call. The Prepare, Next, Begin, WriteChunk and Finalize
 * methods instead keep one archive, a file list and a cursor in fields across calls, so a script
 * can report progress between steps. A step run starts with a Prepare call and ends with the
 * matching Finalize call. Both step styles share the same cursor and counters, so each instance
 * can have only one run active at a time.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text;

namespace BRIRITOR.Utility.Zip
{
    /// <summary>
    /// BRIRITOR Utility.Zip COM Component
    /// Provides comprehensive zip/unzip functionality accessible from VBScript via CreateObject("BRIRITOR.Utility.ZipHelper")
    /// </summary>
    [ComVisible(true)]
    [Guid("B8E2F1A3-C4D5-6E7F-8091-A2B3C4D5E6F7")]
    [ProgId("BRIRITOR.Utility.ZipHelper")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ZipHelper
    {
        /// <summary>
        /// Used as the initial buffer size and whenever BufferSize is set to zero or a negative
        /// number, so each chunk call moves at most 64 KB unless the setting is changed.
        /// </summary>
        private const int DefaultBufferSize = 65536; // 64KB default

        /// <summary>
        /// Holds 0 after a successful call and -1 after a failed one. Script callers read it
        /// through LastResult, because failures come back as return values rather than as
        /// exceptions.
        /// </summary>
        private int _lastResult;
        /// <summary>
        /// Starts empty, so LastError returns an empty string before any call has failed.
        /// </summary>
        private string _lastError = string.Empty;
        /// <summary>
        /// Holds semicolon-separated name patterns that IsExcluded tests against. The setter turns
        /// null into an empty string, which switches exclusion off.
        /// </summary>
        private string _excludeFiles = string.Empty;
        /// <summary>
        /// Every chunk call reads this value again, so a change to BufferSize takes effect on the
        /// next ZipWriteChunk or UnzipWriteChunk.
        /// </summary>
        private int _bufferSize = DefaultBufferSize;

        // Step-based progress state
        private ZipArchive _stepArchive;
        /// <summary>
        /// Holds the file under _stepArchive so that CleanupStepState can dispose it. On the zip
        /// side, the archive writes its central directory to this stream only when the archive is
        /// disposed.
        /// </summary>
        private FileStream _stepStream;
        /// <summary>
        /// Holds the paths to zip in a step run, already filtered by the exclusion patterns. It
        /// stays null during unzip runs, which walk the archive's entry list instead.
        /// </summary>
        private string[] _stepFiles;
        /// <summary>
        /// This cursor is shared by both step styles. ZipNextFile, ZipWriteChunk, UnzipNextFile,
        /// UnzipBeginFile and UnzipWriteChunk can all advance it, and the Begin methods read the
        /// item it points at.
        /// </summary>
        private int _stepIndex;
        /// <summary>
        /// The length of this root is cut from each file path to form the entry name, which keeps
        /// the subfolder structure inside the archive.
        /// </summary>
        private string _stepSourceFolder;
        /// <summary>
        /// Extraction root for step unzip runs, set by PrepareUnzipInternal and passed to
        /// GetEntryExtractPath for every entry.
        /// </summary>
        private string _stepDestFolder;
        /// <summary>
        /// When false, an entry whose target file already exists is skipped and left as it is,
        /// instead of being replaced.
        /// </summary>
        private bool _stepOverwrite;
        /// <summary>
        /// Number of files or entries the run will walk; it is the divisor for ProgressPercent.
        /// </summary>
        private int _totalFiles;
        /// <summary>
        /// Copied from _stepIndex after each item, so it counts skipped items and folder entries
        /// along with written files.
        /// </summary>
        private int _processedFiles;
        /// <summary>
        /// Holds the entry name during zip runs and the entry's full name during unzip runs.
        /// </summary>
        private string _currentFileName = string.Empty;
        /// <summary>
        /// Whole-run percentage computed with integer division: 1 of 3 items gives 33, and 3 of 3
        /// gives 100.
        /// </summary>
        private int _progressPercent;

        // Chunk-based progress state (for large files)
        private Stream _chunkSourceStream;
        /// <summary>
        /// Write side of a chunk copy. It is the entry stream when zipping and the output file when
        /// unzipping, and _chunkSourceStream is the matching read side.
        /// </summary>
        private Stream _chunkEntryStream;
        /// <summary>
        /// Uncompressed length used as the divisor for CurrentFilePercent. It comes from the file
        /// on disk when zipping and from the entry's Length when unzipping.
        /// </summary>
        private long _currentFileSize;
        private long _currentFileBytesProcessed;
        /// <summary>
        /// Per-item percentage from integer division, e.g. 65536 of 100000 bytes gives 65. It is
        /// forced to 100 when the item completes.
        /// </summary>
        private int _currentFilePercent;

        /// <summary>
        /// COM creation through the ProgId needs a public parameterless constructor; all state
        /// starts at its field initializers.
        /// </summary>
        public ZipHelper()
        {
        }

        /// <summary>Returns the error message from the last operation.</summary>
        public string LastError { get { return _lastError; } }

        /// <summary>Returns the result code from the last operation (0 = success, -1 = error).</summary>
        public int LastResult { get { return _lastResult; } }

        /// <summary>Returns the total number of files prepared for zipping/unzipping.</summary>
        public int TotalFiles { get { return _totalFiles; } }

        /// <summary>Returns the number of files processed so far.</summary>
        public int ProcessedFiles { get { return _processedFiles; } }

        /// <summary>Returns the name of the current file being processed.</summary>
        public string CurrentFileName { get { return _currentFileName; } }

        /// <summary>Returns the progress percentage (0-100).</summary>
        public int ProgressPercent { get { return _progressPercent; } }

        /// <summary>Semicolon-delimited file patterns to exclude from zipping (e.g. "*.tmp;*.bak").</summary>
        public string ExcludeFiles { get { return _excludeFiles; } set { _excludeFiles = value ?? string.Empty; } }

        /// <summary>Buffer size in bytes for chunk-by-chunk read operations. Default is 65536 (64KB). Set to 0 to use default.</summary>
        public int BufferSize { get { return _bufferSize; } set { _bufferSize = (value <= 0) ? DefaultBufferSize : value; } }

        /// <summary>Returns the size in bytes of the current file being processed in chunk-by-chunk mode.</summary>
        public long CurrentFileSize { get { return _currentFileSize; } }

        /// <summary>Returns the number of bytes processed for the current file in chunk-by-chunk mode.</summary>
        public long CurrentFileBytesProcessed { get { return _currentFileBytesProcessed; } }

        /// <summary>Returns the per-file progress percentage (0-100) for chunk-by-chunk mode.</summary>
        public int CurrentFilePercent { get { return _currentFilePercent; } }

        /// <summary>
        /// Compresses all files in a folder (recursive) into a ZIP file.
        /// </summary>
        public bool ZipFolder(string sourceFolder, string zipFilePath)
        {
            // Level 1 maps to Fastest in ZipFolderWithLevel.
            return ZipFolderWithLevel(sourceFolder, zipFilePath, 1);
        }

        /// <summary>
        /// Compresses all files in a folder (recursive) into a ZIP file with compression level.
        /// </summary>
        /// <param name="compressionLevel">0=Optimal, 1=Fastest, 2=NoCompression</param>
        public bool ZipFolderWithLevel(string sourceFolder, string zipFilePath, int compressionLevel)
        {
            try
            {
                // Both status fields are cleared first, so a result from an earlier call never
                // carries into this one.
                _lastError = string.Empty;
                _lastResult = 0;

                if (!Directory.Exists(sourceFolder))
                {
                    _lastError = "Source folder does not exist: " + sourceFolder;
                    _lastResult = -1;
                    return false;
                }

                // GetDirectoryName returns an empty value for a bare file name. In that case no
                // folder is created and the zip is written relative to the current directory.
                string destDir = Path.GetDirectoryName(zipFilePath);
                if (!string.IsNullOrEmpty(destDir) && !Directory.Exists(destDir))
                {
                    Directory.CreateDirectory(destDir);
                }

                // Delete existing zip if it exists
                if (File.Exists(zipFilePath))
                {
                    // ZipFile.Open in Create mode fails if the file already exists, so an existing
                    // zip is deleted and replaced, never appended to.
                    File.Delete(zipFilePath);
                }

                // Any number other than 0 or 2 falls through to Fastest, so 1, 5 and -3 all give
                // Fastest.
                CompressionLevel level = CompressionLevel.Fastest;
                if (compressionLevel == 0) level = CompressionLevel.Optimal;
                else if (compressionLevel == 2) level = CompressionLevel.NoCompression;

                // GetFiles lists only files, so empty subfolders produce no entries.
                string[] allFiles = Directory.GetFiles(sourceFolder, "*.*", SearchOption.AllDirectories);

                // The archive's central directory is written when the using block disposes it.
                using (ZipArchive archive = ZipFile.Open(zipFilePath, ZipArchiveMode.Create))
                {
                    foreach (string file in allFiles)
                    {
                        // Exclusion tests only the file name, so "*.tmp" drops matching files in
                        // every subfolder.
                        if (IsExcluded(file)) continue;

                        // Entry names are relative to the source folder. For source "C:\Data\",
                        // the trimmed root "C:\Data" has length 7, so "C:\Data\a\b.txt" becomes
                        // "a\b.txt".
                        string entryName = file.Substring(sourceFolder.TrimEnd(Path.DirectorySeparatorChar).Length + 1);
                        archive.CreateEntryFromFile(file, entryName, level);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, from the folder checks through compression, ends here, and the
                // method returns false instead of throwing to the script.
                _lastError = ex.Message;
                _lastResult = -1;
                return false;
            }
        }

        /// <summary>
        /// Compresses specific files into a ZIP file. fileList is semicolon-delimited.
        /// </summary>
        public bool ZipFiles(string fileList, string zipFilePath)
        {
            try
            {
                _lastError = string.Empty;
                _lastResult = 0;

                string destDir = Path.GetDirectoryName(zipFilePath);
                if (!string.IsNullOrEmpty(destDir) && !Directory.Exists(destDir))
                {
                    Directory.CreateDirectory(destDir);
                }

                if (File.Exists(zipFilePath))
                {
                    File.Delete(zipFilePath);
                }

                // Empty pieces between semicolons are dropped, so "a.txt;;b.txt;" yields two
                // paths. A null list throws here and is reported through LastError.
                string[] files = fileList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                using (ZipArchive archive = ZipFile.Open(zipFilePath, ZipArchiveMode.Create))
                {
                    foreach (string filePath in files)
                    {
                        string trimmed = filePath.Trim();
                        // Paths that do not exist are skipped without an error, so the call can
                        // return true with fewer entries than were listed.
                        if (File.Exists(trimmed) && !IsExcluded(trimmed))
                        {
                            // Only the file name is kept, so two listed files with the same name
                            // in different folders become two entries with the same name.
                            string entryName = Path.GetFileName(trimmed);
                            // This method has no level parameter, so every entry uses Fastest.
                            archive.CreateEntryFromFile(trimmed, entryName, CompressionLevel.Fastest);
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                _lastResult = -1;
                return false;
            }
        }

        /// <summary>
        /// Compresses files matching a wildcard pattern (e.g. "C:\Data\*.txt") into a ZIP file.
        /// Non-recursive — only files in the specified directory matching the wildcard.
        /// </summary>
        public bool ZipWildcard(string itemList, string zipFilePath)
        {
            try
            {
                _lastError = string.Empty;
                _lastResult = 0;

                // The spec is split into folder and pattern: "C:\Data\*.txt" gives folder
                // "C:\Data" and pattern "*.txt".
                string dir = Path.GetDirectoryName(itemList);
                string pattern = Path.GetFileName(itemList);

                // A spec with no folder part, such as "*.txt", yields an empty folder and fails
                // here instead of searching the current directory.
                if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                {
                    _lastError = "Source folder does not exist: " + dir;
                    _lastResult = -1;
                    return false;
                }

                // A spec ending in a separator, such as "C:\Data\", has an empty file-name part
                // and so matches every file in the folder.
                if (string.IsNullOrEmpty(pattern))
                {
                    pattern = "*.*";
                }

                string destDir = Path.GetDirectoryName(zipFilePath);
                if (!string.IsNullOrEmpty(destDir) && !Directory.Exists(destDir))
                {
                    Directory.CreateDirectory(destDir);
                }

                if (File.Exists(zipFilePath))
                {
                    File.Delete(zipFilePath);
                }

                // TopDirectoryOnly keeps subfolders out of the search, which is why the bare file
                // name is enough for the entry name.
                string[] files = Directory.GetFiles(dir, pattern, SearchOption.TopDirectoryOnly);

                using (ZipArchive archive = ZipFile.Open(zipFilePath, ZipArchiveMode.Create))
                {
                    foreach (string file in files)
                    {
                        if (IsExcluded(file)) continue;
                        string entryName = Path.GetFileName(file);
                        archive.CreateEntryFromFile(file, entryName, CompressionLevel.Fastest);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                _lastResult = -1;
                return false;
            }
        }

        /// <summary>
        /// Compresses files matching a wildcard pattern recursively into a ZIP file.
        /// </summary>
        public bool ZipWildcardRecursive(string itemList, string zipFilePath)
        {
            try
            {
                _lastError = string.Empty;
                _lastResult = 0;

                string dir = Path.GetDirectoryName(itemList);
                string pattern = Path.GetFileName(itemList);

                if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                {
                    _lastError = "Source folder does not exist: " + dir;
                    _lastResult = -1;
                    return false;
                }

                if (string.IsNullOrEmpty(pattern))
                {
                    pattern = "*.*";
                }

                string destDir = Path.GetDirectoryName(zipFilePath);
                if (!string.IsNullOrEmpty(destDir) && !Directory.Exists(destDir))
                {
                    Directory.CreateDirectory(destDir);
                }

                if (File.Exists(zipFilePath))
                {
                    File.Delete(zipFilePath);
                }

                // The same pattern is applied in every subfolder, so "C:\Data\*.txt" also picks up
                // "C:\Data\sub\x.txt".
                string[] files = Directory.GetFiles(dir, pattern, SearchOption.AllDirectories);

                using (ZipArchive archive = ZipFile.Open(zipFilePath, ZipArchiveMode.Create))
                {
                    foreach (string file in files)
                    {
                        if (IsExcluded(file)) continue;
                        // The folder prefix is cut and leading separators are trimmed, so folder
                        // "C:\Data" and file "C:\Data\sub\x.txt" give "sub\x.txt".
                        string entryName = file.Substring(dir.Length).TrimStart(Path.DirectorySeparatorChar);
                        archive.CreateEntryFromFile(file, entryName, CompressionLevel.Fastest);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                _lastResult = -1;
                return false;
            }
        }

        /// <summary>
        /// Extracts all contents of a ZIP file to a destination folder.
        /// </summary>
        public bool UnzipToFolder(string zipFilePath, string destinationFolder)
        {
            try
            {
                _lastError = string.Empty;
                _lastResult = 0;

                if (!File.Exists(zipFilePath))
                {
                    _lastError = "ZIP file does not exist: " + zipFilePath;
                    _lastResult = -1;
                    return false;
                }

                if (!Directory.Exists(destinationFolder))
                {
                    Directory.CreateDirectory(destinationFolder);
                }

                // ExtractToDirectory throws when a target file already exists, so a second
                // extraction into the same folder fails with LastError set. UnzipToFolderOverwrite
                // is the variant that replaces files.
                ZipFile.ExtractToDirectory(zipFilePath, destinationFolder);
                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                _lastResult = -1;
                return false;
            }
        }

        /// <summary>
        /// Extracts all contents of a ZIP file to a destination folder, overwriting existing files.
        /// </summary>
        public bool UnzipToFolderOverwrite(string zipFilePath, string destinationFolder)
        {
            try
            {
                _lastError = string.Empty;
                _lastResult = 0;

                if (!File.Exists(zipFilePath))
                {
                    _lastError = "ZIP file does not exist: " + zipFilePath;
                    _lastResult = -1;
                    return false;
                }

                if (!Directory.Exists(destinationFolder))
                {
                    Directory.CreateDirectory(destinationFolder);
                }

                // Opening for reading parses the archive's central directory up front, so a
                // damaged directory fails here before any file is written.
                using (ZipArchive archive = ZipFile.OpenRead(zipFilePath))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        // Each target path goes through GetEntryExtractPath. An entry whose name
                        // leads outside the destination throws, which stops the extraction and
                        // leaves earlier entries already written.
                        string entryPath = GetEntryExtractPath(destinationFolder, entry.FullName);
                        string entryDir = Path.GetDirectoryName(entryPath);

                        if (!string.IsNullOrEmpty(entryDir) && !Directory.Exists(entryDir))
                        {
                            Directory.CreateDirectory(entryDir);
                        }

                        // An entry with an empty Name is a folder entry whose full name ends in a
                        // slash. Its folder was created above, and there is no data to extract.
                        if (!string.IsNullOrEmpty(entry.Name))
                        {
                            // Passing true replaces any existing file at the target path.
                            entry.ExtractToFile(entryPath, true);
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                _lastResult = -1;
                return false;
            }
        }

        /// <summary>
        /// Extracts a specific file from a ZIP archive by entry name.
        /// </summary>
        public bool UnzipSingleFile(string zipFilePath, string entryName, string destinationPath)
        {
            try
            {
                _lastError = string.Empty;
                _lastResult = 0;

                if (!File.Exists(zipFilePath))
                {
                    _lastError = "ZIP file does not exist: " + zipFilePath;
                    _lastResult = -1;
                    return false;
                }

                using (ZipArchive archive = ZipFile.OpenRead(zipFilePath))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        // The entry name is matched against either the bare name or the full path,
                        // ignoring case. The first entry in archive order wins, so "b.txt" picks
                        // whichever of "x/b.txt" and "y/b.txt" comes first.
                        if (string.Equals(entry.Name, entryName, StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(entry.FullName, entryName, StringComparison.OrdinalIgnoreCase))
                        {
                            string destDir = Path.GetDirectoryName(destinationPath);
                            if (!string.IsNullOrEmpty(destDir) && !Directory.Exists(destDir))
                            {
                                Directory.CreateDirectory(destDir);
                            }
                            // The target path is used exactly as given, not joined to any folder,
                            // and an existing file there is replaced.
                            entry.ExtractToFile(destinationPath, true);
                            return true;
                        }
                    }
                }

                // Reached only when no entry matched, which includes an archive with no entries.
                _lastError = "Entry not found in ZIP: " + entryName;
                _lastResult = -1;
                return false;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                _lastResult = -1;
                return false;
            }
        }

        /// <summary>
        /// Adds a file to an existing ZIP archive or creates a new one.
        /// </summary>
        public bool AddFileToZip(string zipFilePath, string filePath)
        {
            try
            {
                _lastError = string.Empty;
                _lastResult = 0;

                if (!File.Exists(filePath))
                {
                    _lastError = "File does not exist: " + filePath;
                    _lastResult = -1;
                    return false;
                }

                string destDir = Path.GetDirectoryName(zipFilePath);
                if (!string.IsNullOrEmpty(destDir) && !Directory.Exists(destDir))
                {
                    Directory.CreateDirectory(destDir);
                }

                // Update opens the existing archive for changes, and Create starts a new one. In
                // both modes the archive is written out when the using block disposes it.
                ZipArchiveMode mode = File.Exists(zipFilePath) ? ZipArchiveMode.Update : ZipArchiveMode.Create;
                using (ZipArchive archive = ZipFile.Open(zipFilePath, mode))
                {
                    // Only the file name is used, and CreateEntryFromFile does not replace an
                    // entry of the same name. Adding the same file twice therefore leaves two
                    // entries with that name.
                    string entryName = Path.GetFileName(filePath);
                    archive.CreateEntryFromFile(filePath, entryName, CompressionLevel.Fastest);
                }

                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                _lastResult = -1;
                return false;
            }
        }

        /// <summary>
        /// Lists all entries in a ZIP file, returned as a semicolon-delimited string.
        /// </summary>
        public string ListZipContents(string zipFilePath)
        {
            try
            {
                _lastError = string.Empty;
                _lastResult = 0;

                if (!File.Exists(zipFilePath))
                {
                    _lastError = "ZIP file does not exist: " + zipFilePath;
                    _lastResult = -1;
                    return string.Empty;
                }

                StringBuilder sb = new StringBuilder();
                using (ZipArchive archive = ZipFile.OpenRead(zipFilePath))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        // The separator goes before every entry except the first, so entries
                        // "a.txt" and "d/b.txt" give "a.txt;d/b.txt". An empty archive gives an
                        // empty string, the same value returned on error, so only LastResult tells
                        // the two apart.
                        if (sb.Length > 0) sb.Append(";");
                        // FullName keeps folder paths, and folder entries appear too, for example
                        // "d/".
                        sb.Append(entry.FullName);
                    }
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                _lastResult = -1;
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the number of entries in a ZIP file. Returns -1 on error.
        /// </summary>
        public int GetZipEntryCount(string zipFilePath)
        {
            try
            {
                _lastError = string.Empty;
                _lastResult = 0;

                if (!File.Exists(zipFilePath))
                {
                    _lastError = "ZIP file does not exist: " + zipFilePath;
                    _lastResult = -1;
                    return -1;
                }

                int count = 0;
                using (ZipArchive archive = ZipFile.OpenRead(zipFilePath))
                {
                    // The count includes folder entries as well as files. An empty archive returns
                    // 0, which differs from the -1 returned on error.
                    count = archive.Entries.Count;
                }
                return count;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                _lastResult = -1;
                return -1;
            }
        }

        /// <summary>
        /// Validates whether a file is a valid ZIP archive.
        /// </summary>
        public bool IsValidZip(string zipFilePath)
        {
            try
            {
                _lastError = string.Empty;
                _lastResult = 0;

                if (!File.Exists(zipFilePath))
                {
                    _lastError = "File does not exist: " + zipFilePath;
                    _lastResult = -1;
                    return false;
                }

                // A missing file and an unreadable one both return false, and only LastError tells
                // them apart. Entry data is not decompressed here, so only the archive's directory
                // is checked.
                using (ZipArchive archive = ZipFile.OpenRead(zipFilePath))
                {
                    int count = archive.Entries.Count; // Accessing entries validates the archive
                }
                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                _lastResult = -1;
                return false;
            }
        }

        // =====================================================================
        // Step-based progress methods (for WSH CreateObject from VBScript)
        // =====================================================================

        /// <summary>
        /// Prepares a zip operation from a folder (all files, recursive). Returns total file count, or -1 on error.
        /// </summary>
        public int PrepareZipFolder(string sourceFolder, string zipFilePath)
        {
            // Folder mode searches all subfolders with "*.*", and the folder itself becomes the
            // root for entry names.
            return PrepareZipInternal(sourceFolder, "*.*", zipFilePath, true);
        }

        /// <summary>
        /// Prepares a zip operation from a wildcard spec. Returns total file count, or -1 on error.
        /// </summary>
        public int PrepareZipWildcard(string itemList, string zipFilePath)
        {
            // As in ZipWildcard, "C:\Data\*.txt" splits into folder "C:\Data" and pattern "*.txt".
            // A spec with no folder part leaves the folder empty, which PrepareZipInternal rejects
            // with -1.
            string dir = Path.GetDirectoryName(itemList);
            string pattern = Path.GetFileName(itemList);
            if (string.IsNullOrEmpty(pattern)) pattern = "*.*";
            return PrepareZipInternal(dir, pattern, zipFilePath, false);
        }

        /// <summary>
        /// Prepares a zip operation from a wildcard spec (recursive). Returns total file count, or -1 on error.
        /// </summary>
        public int PrepareZipWildcardRecursive(string itemList, string zipFilePath)
        {
            string dir = Path.GetDirectoryName(itemList);
            string pattern = Path.GetFileName(itemList);
            if (string.IsNullOrEmpty(pattern)) pattern = "*.*";
            // Splits the spec the same way as PrepareZipWildcard, but the search descends into
            // subfolders and entry names keep the subfolder path.
            return PrepareZipInternal(dir, pattern, zipFilePath, true);
        }

        /// <summary>
        /// Builds the file list and opens the output archive, leaving both in fields for
        /// ZipNextFile or the ZipBeginFile/ZipWriteChunk pair to consume. It returns the filtered
        /// count, which can be 0.
        /// </summary>
        private int PrepareZipInternal(string folder, string pattern, string zipFilePath, bool recursive)
        {
            try
            {
                // Any archive left open by an earlier run is disposed first, so calling Prepare
                // again without Finalize does not keep the earlier file open.
                CleanupStepState();
                _lastError = string.Empty;
                _lastResult = 0;

                if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                {
                    _lastError = "Source folder does not exist: " + folder;
                    _lastResult = -1;
                    return -1;
                }

                string destDir = Path.GetDirectoryName(zipFilePath);
                if (!string.IsNullOrEmpty(destDir) && !Directory.Exists(destDir))
                {
                    Directory.CreateDirectory(destDir);
                }

                if (File.Exists(zipFilePath))
                {
                    File.Delete(zipFilePath);
                }

                SearchOption searchOpt = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
                string[] rawFiles = Directory.GetFiles(folder, pattern, searchOpt);
                // Exclusions are applied once, here. TotalFiles therefore already leaves excluded
                // files out, and changing ExcludeFiles mid-run has no effect on this run.
                _stepFiles = FilterExcluded(rawFiles);
                _stepSourceFolder = folder;
                _stepIndex = 0;
                _totalFiles = _stepFiles.Length;
                _processedFiles = 0;
                _currentFileName = string.Empty;
                _progressPercent = 0;

                // The archive writes entries to this stream as they are added but writes its
                // central directory only when disposed. Until FinalizeZip runs, the file is not a
                // complete ZIP.
                _stepStream = new FileStream(zipFilePath, FileMode.Create, FileAccess.ReadWrite);
                // Because leaveOpen is false, disposing the archive also closes this stream.
                _stepArchive = new ZipArchive(_stepStream, ZipArchiveMode.Create, false);

                return _totalFiles;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                _lastResult = -1;
                // After a failure everything opened so far is closed, so later step calls find no
                // archive and return false.
                CleanupStepState();
                return -1;
            }
        }

        /// <summary>
        /// Zips the next prepared file. Returns true if there are more files remaining, false when done or on error.
        /// </summary>
        public bool ZipNextFile()
        {
            try
            {
                _lastError = string.Empty;
                _lastResult = 0;

                // With no prepared run, or after the last file, the method returns false without
                // setting an error. The return value alone cannot tell "done" from "not prepared".
                if (_stepArchive == null || _stepFiles == null || _stepIndex >= _stepFiles.Length)
                {
                    return false;
                }

                string file = _stepFiles[_stepIndex];
                string entryName;
                if (!string.IsNullOrEmpty(_stepSourceFolder))
                {
                    // Entry names are relative to the root: root "C:\Data\" and file
                    // "C:\Data\x.txt" give "x.txt", and root "C:\Data" gives "\x.txt" before the
                    // trim removes the separator.
                    entryName = file.Substring(_stepSourceFolder.Length).TrimStart(Path.DirectorySeparatorChar);
                }
                else
                {
                    entryName = Path.GetFileName(file);
                }

                _currentFileName = entryName;
                // The whole file is read and compressed in this one call, so progress moves only
                // between files.
                _stepArchive.CreateEntryFromFile(file, entryName, CompressionLevel.Fastest);
                _stepIndex++;
                _processedFiles = _stepIndex;
                // For example, 2 of 4 files done gives 50.
                _progressPercent = (_totalFiles > 0) ? (_processedFiles * 100 / _totalFiles) : 100;

                // True means files remain. With a single file, the first call zips it and returns
                // false, so a "Do While ZipNextFile()" loop processes every file. A false return
                // can also mean an error, so check LastResult.
                return _stepIndex < _stepFiles.Length;
            }
            catch (Exception ex)
            {
                // On failure the cursor does not advance, so calling again retries the same file.
                _lastError = ex.Message;
                _lastResult = -1;
                return false;
            }
        }

        /// <summary>
        /// Begins zipping the current prepared file in chunk-by-chunk mode, preserving directory structure.
        /// Call this once per file, then loop ZipWriteChunk until it returns False.
        /// Returns True if there is a file to process, False when all files are complete or on error.
        /// </summary>
        public bool ZipBeginFile()
        {
            try
            {
                _lastError = string.Empty;
                _lastResult = 0;

                // Any entry stream left from an unfinished file is closed first, because an
                // archive in Create mode allows only one entry to be written at a time.
                CleanupChunkStreams();

                if (_stepArchive == null || _stepFiles == null || _stepIndex >= _stepFiles.Length)
                {
                    return false;
                }

                string file = _stepFiles[_stepIndex];
                string entryName;
                if (!string.IsNullOrEmpty(_stepSourceFolder))
                {
                    entryName = file.Substring(_stepSourceFolder.Length).TrimStart(Path.DirectorySeparatorChar);
                }
                else
                {
                    entryName = Path.GetFileName(file);
                }

                _currentFileName = entryName;
                FileInfo fi = new FileInfo(file);
                // The size is read at begin time. It is the divisor for CurrentFilePercent and one
                // of the two end tests in ZipWriteChunk.
                _currentFileSize = fi.Length;
                _currentFileBytesProcessed = 0;
                _currentFilePercent = 0;

                // Unlike ZipNextFile, this method does not advance the cursor; ZipWriteChunk moves
                // it on once the file's last bytes are written.
                ZipArchiveEntry entry = _stepArchive.CreateEntry(entryName, CompressionLevel.Fastest);
                _chunkSourceStream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
                // Data written to this stream is compressed into the archive as it arrives, and
                // closing the stream in CleanupChunkStreams finishes the entry.
                _chunkEntryStream = entry.Open();

                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                _lastResult = -1;
                CleanupChunkStreams();
                return false;
            }
        }

        /// <summary>
        /// Reads and writes one chunk of the current file being zipped.
        /// Returns True if more data remains in this file, False when the file (or all files) are complete.
        /// </summary>
        public bool ZipWriteChunk()
        {
            try
            {
                _lastError = string.Empty;
                _lastResult = 0;

                if (_chunkSourceStream == null || _chunkEntryStream == null)
                {
                    return false;
                }

                // A new buffer of the current BufferSize is allocated on each call.
                byte[] buffer = new byte[_bufferSize];
                int bytesRead = _chunkSourceStream.Read(buffer, 0, buffer.Length);

                if (bytesRead > 0)
                {
                    _chunkEntryStream.Write(buffer, 0, bytesRead);
                    _currentFileBytesProcessed += bytesRead;
                    _currentFilePercent = (_currentFileSize > 0) ? (int)(_currentFileBytesProcessed * 100 / _currentFileSize) : 100;
                }

                // The file ends on a zero read or when the byte count reaches the size recorded at
                // begin. With size 100000 and a 65536 buffer, the first call writes 65536 (65%)
                // and returns true, and the second writes 34464, reaches 100000 and returns false.
                // An empty file ends on its first call.
                if (bytesRead <= 0 || _currentFileBytesProcessed >= _currentFileSize)
                {
                    // File complete
                    CleanupChunkStreams();
                    // Closing the entry first lets the next ZipBeginFile open a new entry in the
                    // same archive.
                    _currentFilePercent = 100;
                    _stepIndex++;
                    _processedFiles = _stepIndex;
                    _progressPercent = (_totalFiles > 0) ? (_processedFiles * 100 / _totalFiles) : 100;
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                _lastResult = -1;
                // After an error the streams are closed but the cursor stays on this file.
                CleanupChunkStreams();
                return false;
            }
        }

        /// <summary>
        /// Finalizes and flushes a zip operation. Call this after all files have been zipped.
        /// </summary>
        public bool FinalizeZip()
        {
            try
            {
                // Disposing the archive writes the central directory, so the output is not a
                // readable ZIP until this call. LastError and LastResult keep whatever the
                // previous call set.
                CleanupStepState();
                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                _lastResult = -1;
                return false;
            }
        }

        /// <summary>
        /// Prepares an unzip operation (no overwrite). Opens the archive for reading. Returns total entry count, or -1 on error.
        /// </summary>
        public int PrepareUnzip(string zipFilePath, string destinationFolder)
        {
            return PrepareUnzipInternal(zipFilePath, destinationFolder, false);
        }

        /// <summary>
        /// Prepares an unzip operation (with overwrite). Opens the archive for reading. Returns total entry count, or -1 on error.
        /// </summary>
        public int PrepareUnzipOverwrite(string zipFilePath, string destinationFolder)
        {
            return PrepareUnzipInternal(zipFilePath, destinationFolder, true);
        }

        private int PrepareUnzipInternal(string zipFilePath, string destinationFolder, bool overwrite)
        {
            try
            {
                CleanupStepState();
                _lastError = string.Empty;
                _lastResult = 0;

                if (!File.Exists(zipFilePath))
                {
                    _lastError = "ZIP file does not exist: " + zipFilePath;
                    _lastResult = -1;
                    return -1;
                }

                // The destination is created up front, even when the archive turns out to have no
                // entries.
                if (!Directory.Exists(destinationFolder))
                {
                    Directory.CreateDirectory(destinationFolder);
                }

                // The stream is opened read-only and held until FinalizeUnzip, so the ZIP file
                // stays open for the whole run.
                _stepStream = new FileStream(zipFilePath, FileMode.Open, FileAccess.Read);
                _stepArchive = new ZipArchive(_stepStream, ZipArchiveMode.Read, false);
                _stepDestFolder = destinationFolder;
                _stepOverwrite = overwrite;
                _stepIndex = 0;
                // Every entry is counted, folder entries included, so TotalFiles can exceed the
                // number of files actually written.
                _totalFiles = _stepArchive.Entries.Count;
                _processedFiles = 0;
                _currentFileName = string.Empty;
                _progressPercent = 0;

                return _totalFiles;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                _lastResult = -1;
                CleanupStepState();
                return -1;
            }
        }

        /// <summary>
        /// Unzips the next prepared entry. Returns true if there are more entries remaining, false when done or on error.
        /// </summary>
        public bool UnzipNextFile()
        {
            try
            {
                _lastError = string.Empty;
                _lastResult = 0;

                // The entry list does not change in Read mode, so its count serves as the end
                // test.
                if (_stepArchive == null || _stepIndex >= _stepArchive.Entries.Count)
                {
                    return false;
                }

                ZipArchiveEntry entry = _stepArchive.Entries[_stepIndex];
                _currentFileName = entry.FullName;

                // Folder entries write nothing but still advance the cursor below and count as
                // processed.
                if (!string.IsNullOrEmpty(entry.Name))
                {
                    string entryPath = GetEntryExtractPath(_stepDestFolder, entry.FullName);
                    string entryDir = Path.GetDirectoryName(entryPath);
                    if (!string.IsNullOrEmpty(entryDir) && !Directory.Exists(entryDir))
                    {
                        Directory.CreateDirectory(entryDir);
                    }

                    // With overwrite off, an existing target is skipped but still counted as
                    // processed. With overwrite on, ExtractToFile replaces the file.
                    if (_stepOverwrite || !File.Exists(entryPath))
                    {
                        entry.ExtractToFile(entryPath, _stepOverwrite);
                    }
                }

                _stepIndex++;
                _processedFiles = _stepIndex;
                _progressPercent = (_totalFiles > 0) ? (_processedFiles * 100 / _totalFiles) : 100;

                return _stepIndex < _stepArchive.Entries.Count;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                _lastResult = -1;
                // On failure the cursor stays, so the next call retries the same entry.
                return false;
            }
        }

        /// <summary>
        /// Begins unzipping the current prepared entry in chunk-by-chunk mode.
        /// Call this once per entry, then loop UnzipWriteChunk until it returns False.
        /// Returns True if there is an entry to process, False when all entries are complete or on error.
        /// Directory entries and skipped (non-overwrite) entries are handled internally with no progress updates.
        /// </summary>
        public bool UnzipBeginFile()
        {
            try
            {
                _lastError = string.Empty;
                _lastResult = 0;

                // Streams from an entry that was not read to the end are closed first, which keeps
                // its partly written output file as it is.
                CleanupChunkStreams();

                if (_stepArchive == null || _stepIndex >= _stepArchive.Entries.Count)
                {
                    return false;
                }

                ZipArchiveEntry entry = _stepArchive.Entries[_stepIndex];
                _currentFileName = entry.FullName;
                // entry.Length is the uncompressed size, so CurrentFilePercent tracks bytes
                // written to disk.
                _currentFileSize = entry.Length;
                _currentFileBytesProcessed = 0;
                _currentFilePercent = 0;

                // Directory entry — skip, advance to next
                if (string.IsNullOrEmpty(entry.Name))
                {
                    // For a folder entry, this returns true when more entries remain even though
                    // no streams are open. The caller's next UnzipWriteChunk returns false at
                    // once, and the loop moves on to UnzipBeginFile for the following entry.
                    _stepIndex++;
                    _processedFiles = _stepIndex;
                    _progressPercent = (_totalFiles > 0) ? (_processedFiles * 100 / _totalFiles) : 100;
                    return _stepIndex < _stepArchive.Entries.Count;
                }

                string entryPath = GetEntryExtractPath(_stepDestFolder, entry.FullName);
                string entryDir = Path.GetDirectoryName(entryPath);
                if (!string.IsNullOrEmpty(entryDir) && !Directory.Exists(entryDir))
                {
                    Directory.CreateDirectory(entryDir);
                }

                // Skip existing files when overwrite is off
                if (!_stepOverwrite && File.Exists(entryPath))
                {
                    // A skipped file is handled like a folder entry: the cursor advances and no
                    // streams open, so the following UnzipWriteChunk returns false immediately.
                    _stepIndex++;
                    _processedFiles = _stepIndex;
                    _progressPercent = (_totalFiles > 0) ? (_processedFiles * 100 / _totalFiles) : 100;
                    _currentFilePercent = 100;
                    return _stepIndex < _stepArchive.Entries.Count;
                }

                // Reading from the entry stream decompresses the data. FileMode.Create on the
                // target creates the file or truncates an existing one.
                _chunkSourceStream = entry.Open();
                _chunkEntryStream = new FileStream(entryPath, FileMode.Create, FileAccess.Write);

                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                _lastResult = -1;
                CleanupChunkStreams();
                return false;
            }
        }

        /// <summary>
        /// Reads and writes one chunk of the current entry being unzipped.
        /// Returns True if more data remains in this entry, False when the entry (or all entries) are complete.
        /// </summary>
        public bool UnzipWriteChunk()
        {
            try
            {
                _lastError = string.Empty;
                _lastResult = 0;

                if (_chunkSourceStream == null || _chunkEntryStream == null)
                {
                    return false;
                }

                byte[] buffer = new byte[_bufferSize];
                int bytesRead = _chunkSourceStream.Read(buffer, 0, buffer.Length);

                if (bytesRead > 0)
                {
                    _chunkEntryStream.Write(buffer, 0, bytesRead);
                    _currentFileBytesProcessed += bytesRead;
                    _currentFilePercent = (_currentFileSize > 0) ? (int)(_currentFileBytesProcessed * 100 / _currentFileSize) : 100;
                }

                // Unlike ZipWriteChunk, only a zero-byte read ends the entry, so one more call is
                // needed after the last bytes. With length 100000 and a 65536 buffer, the calls
                // read 65536, 34464 and 0, and only the third returns false.
                if (bytesRead <= 0)
                {
                    // Entry complete
                    CleanupChunkStreams();
                    _currentFilePercent = 100;
                    _stepIndex++;
                    _processedFiles = _stepIndex;
                    _progressPercent = (_totalFiles > 0) ? (_processedFiles * 100 / _totalFiles) : 100;
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                _lastResult = -1;
                CleanupChunkStreams();
                return false;
            }
        }

        /// <summary>
        /// Finalizes an unzip operation. Call this after all entries have been unzipped.
        /// </summary>
        public bool FinalizeUnzip()
        {
            try
            {
                CleanupStepState();
                return true;
            }
            catch (Exception ex)
            {
                _lastError = ex.Message;
                _lastResult = -1;
                return false;
            }
        }

        /// <summary>
        /// Resolves the full output path of an entry and ensures it lies within the destination folder.
        /// </summary>
        private static string GetEntryExtractPath(string destinationFolder, string entryFullName)
        {
            // GetFullPath makes a relative destination absolute against the current directory, so
            // the prefix test below compares two absolute paths.
            string basePath = Path.GetFullPath(destinationFolder);
            // The trailing separator makes the prefix test match whole folder names. Base
            // "C:\out\" rejects "C:\out2\x.txt", which a bare "C:\out" prefix would accept.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            // GetFullPath resolves ".." segments, so entry "..\x.txt" under "C:\out\" becomes
            // "C:\x.txt", fails the test and throws. If the entry name is rooted, Path.Combine
            // returns it unchanged, and it is rejected the same way.
            string fullPath = Path.GetFullPath(Path.Combine(basePath, entryFullName));
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("Entry is outside the destination folder: " + entryFullName);
            }
            return fullPath;
        }

        /// <summary>
        /// Cleans up any open chunk-by-chunk streams and resets chunk state.
        /// </summary>
        private void CleanupChunkStreams()
        {
            // The write side is disposed first: when zipping this finishes the entry, and when
            // unzipping it flushes the output file. Setting the fields to null lets repeated calls
            // and the null checks in the chunk methods see that nothing is open.
            if (_chunkEntryStream != null)
            {
                _chunkEntryStream.Dispose();
                _chunkEntryStream = null;
            }
            if (_chunkSourceStream != null)
            {
                _chunkSourceStream.Dispose();
                _chunkSourceStream = null;
            }
        }

        /// <summary>
        /// Cleans up any open step-based archive/stream state.
        /// </summary>
        private void CleanupStepState()
        {
            // Chunk streams close first, because an open entry stream must be finished before its
            // archive is disposed.
            CleanupChunkStreams();
            // For a zip run, disposing the archive writes the central directory and also closes
            // _stepStream because leaveOpen is false.
            if (_stepArchive != null)
            {
                _stepArchive.Dispose();
                _stepArchive = null;
            }
            if (_stepStream != null)
            {
                _stepStream.Dispose();
                _stepStream = null;
            }
            // Counters and CurrentFileName are not reset here, so ProcessedFiles and
            // ProgressPercent still show the final values after a Finalize call.
            _stepFiles = null;
            _stepSourceFolder = null;
            _stepDestFolder = null;
        }

        /// <summary>
        /// Checks if a file should be excluded based on the ExcludeFiles property.
        /// </summary>
        private bool IsExcluded(string filePath)
        {
            if (string.IsNullOrEmpty(_excludeFiles)) return false;

            // Only the name is tested, never the folder part, so a pattern cannot exclude a whole
            // subfolder by its path.
            string fileName = Path.GetFileName(filePath);
            // The patterns are split again on each call, and spaces around each one are trimmed,
            // so "*.tmp; *.bak" works.
            string[] patterns = _excludeFiles.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string pattern in patterns)
            {
                if (MatchesWildcard(fileName, pattern.Trim()))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Filters out excluded files from a file array.
        /// </summary>
        private string[] FilterExcluded(string[] files)
        {
            // With no patterns set, the input array itself is returned unchanged.
            if (string.IsNullOrEmpty(_excludeFiles)) return files;

            System.Collections.Generic.List<string> filtered = new System.Collections.Generic.List<string>();
            foreach (string file in files)
            {
                if (!IsExcluded(file))
                    filtered.Add(file);
            }
            return filtered.ToArray();
        }

        /// <summary>
        /// Simple case-insensitive wildcard match supporting * and ?
        /// </summary>
        private static bool MatchesWildcard(string fileName, string pattern)
        {
            if (string.IsNullOrEmpty(pattern)) return false;
            // Regex.Escape escapes every metacharacter, and the escaped "*" and "?" are then
            // turned back into ".*" and ".". For example, "a?.txt" becomes "^a.\.txt$", which
            // matches "ab.txt" but not "abc.txt". The anchors require a whole-name match, so
            // "*.tmp" does not match "x.tmp.bak".
            string regex = "^" + System.Text.RegularExpressions.Regex.Escape(pattern)
                .Replace("\\*", ".*").Replace("\\?", ".") + "$";
            // IgnoreCase lets "*.TMP" match "a.tmp".
            return System.Text.RegularExpressions.Regex.IsMatch(fileName, regex,
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
    }
}
