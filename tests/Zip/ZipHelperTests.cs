/*
 * Exercises ZipHelper end to end inside a throwaway temp folder. xUnit builds a fresh instance per
 * test, so the constructor lays out a small tree under src and Dispose deletes everything
 * afterwards. Path and listing helpers keep assertions independent of the absolute folder and of
 * entry order. The stepwise and chunked tests show the required call order: a Prepare call, a loop
 * until it returns false, then a Finalize call. Failures surface as false or -1 returns, with
 * details in LastError and LastResult.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using BRIRITOR.Utility.Zip;
using Xunit;

namespace Tests.Zip
{
    public class ZipHelperTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so every test instance works in its
        /// own unique folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "ziphelper-" + Guid.NewGuid().ToString("N"));
        private readonly ZipHelper _zip = new ZipHelper();

        public ZipHelperTests()
        {
            Write("src/a.txt", "alpha");
            Write("src/sub/b.log", "bravo");
            // Tests depend on this shape: a.txt at the top, b.log one level down and c.txt two
            // levels down.
            Write("src/sub/deep/c.txt", "charlie");
        }

        public void Dispose() => Directory.Delete(_dir, true);

        private string P(string relative) => Path.Combine(_dir, relative);

        private void Write(string relative, string text)
        {
            // CreateDirectory creates any missing parents and does nothing when they exist, so
            // nested paths like unz/a.txt work.
            Directory.CreateDirectory(Path.GetDirectoryName(P(relative)));
            File.WriteAllText(P(relative), text);
        }

        /// <summary>
        /// Sorting makes the comparison independent of archive order; the expected names show
        /// entries use '/' separators.
        /// </summary>
        private string[] List(string zip) => _zip.ListZipContents(zip).Split(';').OrderBy(e => e).ToArray();

        [Fact]
        public void ZipsInspectsAndUnzipsInOneCall()
        {
            Assert.True(_zip.ZipFolderWithLevel(P("src"), P("out/one.zip"), 0));
            // Entry names are relative to the zipped folder, so the src prefix does not appear.
            Assert.Equal(new[] { "a.txt", "sub/b.log", "sub/deep/c.txt" }, List(P("out/one.zip")));
            Write("extra.txt", "echo");
            Assert.True(_zip.AddFileToZip(P("out/one.zip"), P("extra.txt")));
            // Three folder entries plus the added extra.txt give 4.
            Assert.Equal(4, _zip.GetZipEntryCount(P("out/one.zip")));
            Assert.True(_zip.IsValidZip(P("out/one.zip")));

            Assert.True(_zip.UnzipToFolder(P("out/one.zip"), P("unz")));
            Assert.Equal("charlie", File.ReadAllText(P("unz/sub/deep/c.txt")));
            // "b.log" finds the entry stored as sub/b.log, so the lookup matches on file name.
            Assert.True(_zip.UnzipSingleFile(P("out/one.zip"), "b.log", P("single/b.log")));
            Assert.Equal("bravo", File.ReadAllText(P("single/b.log")));
        }

        [Fact]
        public void WildcardsTakeTheTopFolderOrTheWholeTree()
        {
            Assert.True(_zip.ZipWildcard(P("src/*.txt"), P("top.zip")));
            Assert.Equal(new[] { "a.txt" }, List(P("top.zip")));
            Assert.True(_zip.ZipWildcardRecursive(P("src/*.txt"), P("all.zip")));
            Assert.Equal(new[] { "a.txt", "sub/deep/c.txt" }, List(P("all.zip")));
            // none.txt does not exist, yet the call succeeds with two entries: missing files are
            // skipped and names keep no folder part.
            Assert.True(_zip.ZipFiles(P("src/a.txt") + ";" + P("src/sub/b.log") + ";" + P("src/none.txt"), P("files.zip")));
            Assert.Equal(new[] { "a.txt", "b.log" }, List(P("files.zip")));
        }

        [Fact]
        public void StepwiseZipOfAFolderTakesItsSubfoldersAndUnzipsBack()
        {
            Assert.Equal(3, _zip.PrepareZipFolder(P("src"), P("step.zip")));
            while (_zip.ZipNextFile()) { }
            Assert.Equal(100, _zip.ProgressPercent);
            Assert.True(_zip.FinalizeZip());
            Assert.Equal(new[] { "a.txt", "sub/b.log", "sub/deep/c.txt" }, List(P("step.zip")));

            Assert.Equal(3, _zip.PrepareUnzip(P("step.zip"), P("unz")));
            while (_zip.UnzipNextFile()) { }
            Assert.Equal(3, _zip.ProcessedFiles);
            Assert.True(_zip.FinalizeUnzip());
            Assert.Equal("charlie", File.ReadAllText(P("unz/sub/deep/c.txt")));
        }

        [Fact]
        public void ChunkwiseZipAndUnzipCopyFilesLargerThanTheBuffer()
        {
            // Casting i * 7 to byte wraps modulo 256, giving varied content, so a lost or
            // reordered chunk changes the bytes.
            var big = Enumerable.Range(0, 5000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(P("src/sub/big.bin"), big);
            _zip.BufferSize = 1024;

            // big.bin raises the file count from 3 to 4.
            Assert.Equal(4, _zip.PrepareZipFolder(P("src"), P("chunk.zip")));
            var chunks = 0;
            while (_zip.ZipBeginFile())
                while (_zip.ZipWriteChunk()) chunks++;
            Assert.True(_zip.FinalizeZip());
            // 5000 bytes fill four full 1024-byte buffers plus 904 bytes, so the inner loop must
            // iterate several times.
            Assert.True(chunks >= 4);

            Assert.Equal(4, _zip.PrepareUnzipOverwrite(P("chunk.zip"), P("unz")));
            while (_zip.UnzipBeginFile())
                while (_zip.UnzipWriteChunk()) { }
            Assert.True(_zip.FinalizeUnzip());
            Assert.Equal(big, File.ReadAllBytes(P("unz/sub/big.bin")));
            Assert.Equal("alpha", File.ReadAllText(P("unz/a.txt")));
        }

        [Fact]
        public void EntriesEscapingTheDestinationAreRefused()
        {
            // Builds the entry directly with "../" in its name; extracting it into unz would land
            // at _dir/escaped.txt.
            using (var archive = new ZipArchive(File.Create(P("evil.zip")), ZipArchiveMode.Create))
            using (var writer = new StreamWriter(archive.CreateEntry("../escaped.txt").Open()))
                writer.Write("outside");

            Assert.False(_zip.UnzipToFolderOverwrite(P("evil.zip"), P("unz")));
            Assert.Equal(-1, _zip.LastResult);
            Assert.StartsWith("Entry is outside the destination folder", _zip.LastError);
            Assert.False(File.Exists(P("escaped.txt")));
        }

        [Fact]
        public void UnzipKeepsExistingFilesUnlessOverwriting()
        {
            Assert.True(_zip.ZipFolder(P("src"), P("z.zip")));
            Write("unz/a.txt", "old");
            // A file already present at a target path makes the plain unzip fail and leaves the
            // old text in place.
            Assert.False(_zip.UnzipToFolder(P("z.zip"), P("unz")));
            Assert.Equal("old", File.ReadAllText(P("unz/a.txt")));
            Assert.True(_zip.UnzipToFolderOverwrite(P("z.zip"), P("unz")));
            Assert.Equal("alpha", File.ReadAllText(P("unz/a.txt")));
        }

        [Fact]
        public void ExcludedPatternsAreLeftOutAtAnyDepth()
        {
            // Patterns are ';'-separated. "*.LOG" drops b.log despite the case difference, and "?"
            // matches one character, so c.txt two levels deep is dropped too.
            _zip.ExcludeFiles = "*.LOG;c.tx?";
            Assert.True(_zip.ZipFolder(P("src"), P("x.zip")));
            Assert.Equal(new[] { "a.txt" }, List(P("x.zip")));
            // The prepared count honours the same exclusions, leaving 1.
            Assert.Equal(1, _zip.PrepareZipFolder(P("src"), P("xs.zip")));
            Assert.True(_zip.FinalizeZip());
        }

        [Fact]
        public void FailuresAreReportedThroughLastErrorAndLastResult()
        {
            Assert.False(_zip.ZipFolder(P("nope"), P("n.zip")));
            Assert.Equal("Source folder does not exist: " + P("nope"), _zip.LastError);
            Assert.Equal(-1, _zip.PrepareZipWildcard("*.txt", P("n.zip")));
            Assert.Equal(-1, _zip.LastResult);
            // A text file is reported as invalid, and the count comes back as -1 instead of an
            // exception.
            Assert.False(_zip.IsValidZip(P("src/a.txt")));
            Assert.Equal(-1, _zip.GetZipEntryCount(P("src/a.txt")));
            Assert.True(_zip.ZipFolder(P("src"), P("z.zip")));
            Assert.False(_zip.UnzipSingleFile(P("z.zip"), "missing.txt", P("m.txt")));
            Assert.Equal("Entry not found in ZIP: missing.txt", _zip.LastError);
        }
    }
}
