/*
 * Round-trip tests for the zip utility: each test builds an archive with ZipFile or
 * GetZippedArchive, reads it back with UnzipFiles or UnzipFile, and compares entry names and
 * bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;
using ZipUtils;

namespace ZipUtils.Tests
{
    /// <summary>
    /// The zip jobs as a caller runs them through <see cref="IZipUtility"/>.
    /// </summary>
    public class ZipUtilityTests
    {
        /// <summary>
        /// xUnit creates a new test class instance for each test, so no utility state carries
        /// between tests.
        /// </summary>
        private readonly IZipUtility zip = new ZipUtility();

        [Fact]
        public void ZipFileFromBytesStoresOneEntryUnderTheName()
        {
            var content = Encoding.UTF8.GetBytes("hello");

            var files = zip.UnzipFiles(zip.ZipFile(content, "hello.txt"));

            Assert.Equal(new[] { "hello.txt" }, files.Keys);
            Assert.Equal(content, files["hello.txt"]);
        }

        [Fact]
        public void GetZippedArchiveUnzipsBackToTheSameFiles()
        {
            var files = new Dictionary<string, byte[]>
            {
                { "a.txt", Encoding.UTF8.GetBytes("first") },
                { "data/n.bin", new byte[] { 0, 1, 2, 255 } },
            };

            var unzipped = zip.UnzipFiles(zip.GetZippedArchive(files));

            // Both the folder-style name and the bytes 0 and 255 must come back unchanged.
            Assert.Equal(files, unzipped);
        }

        [Fact]
        public void UnzipFileGivesTheFirstEntryAndThrowsOnAnEmptyArchive()
        {
            var archive = zip.GetZippedArchive(new Dictionary<string, byte[]>
            {
                { "first.txt", Encoding.UTF8.GetBytes("first") },
                { "second.txt", Encoding.UTF8.GetBytes("second") },
            });

            // The test expects the entry added first, so it depends on entries being written in
            // dictionary enumeration order.
            Assert.Equal(Encoding.UTF8.GetBytes("first"), zip.UnzipFile(archive));

            var empty = zip.GetZippedArchive(new Dictionary<string, byte[]>());
            // ThrowsAny also accepts subclasses of ArgumentException.
            Assert.ThrowsAny<ArgumentException>(() => zip.UnzipFile(empty));
        }

        [Fact]
        public void ZipFileFromPathUsesTheBareFileNameWhenNoneIsGiven()
        {
            var path = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(path, Encoding.UTF8.GetBytes("on disk"));

                // With a null name, the entry takes the temp file's name without its directory.
                var byFileName = zip.UnzipFiles(zip.ZipFile(path, null));
                var byGivenName = zip.UnzipFiles(zip.ZipFile(path, "docs/given.txt"));

                Assert.Equal(new[] { Path.GetFileName(path) }, byFileName.Keys);
                Assert.Equal(new[] { "docs/given.txt" }, byGivenName.Keys);
                Assert.Equal(Encoding.UTF8.GetBytes("on disk"), byGivenName["docs/given.txt"]);
            }
            finally
            {
                // The finally block deletes the temp file even when an assertion fails.
                File.Delete(path);
            }
        }

        [Fact]
        public void ZipFileFromStreamReadsFromTheCurrentPosition()
        {
            using (var stream = new MemoryStream(new byte[] { 9, 9, 1, 2, 3 }))
            {
                // Two bytes are skipped, so the expected 1, 2, 3 shows that ZipFile reads from
                // position 2 rather than rewinding.
                stream.Position = 2;

                var archive = zip.ZipFile(stream, "tail.bin");

                Assert.Equal(new byte[] { 1, 2, 3 }, zip.UnzipFile(archive));
            }
        }
    }
}
