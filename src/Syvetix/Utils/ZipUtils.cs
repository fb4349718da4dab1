using System.Collections.Generic;
using System.IO;
using Ionic.Zip;

namespace Syvetix.Utils
{
    /// <summary>
    /// Helper methods for working with zip archives.
    /// </summary>
    public static class ZipUtils
    {
        /// <summary>
        /// Zips a file.
        /// </summary>
        /// <param name="unzippedFile">Unzipped file content.</param>
        /// <param name="fileNameInArchive">File name in archive.</param>
        public static byte[] ZipFile(byte[] unzippedFile, string fileNameInArchive)
        {
            // The wrapping stream only reads the caller's array; disposing it leaves the array
            // untouched.
            using (var unzippedStream = new MemoryStream(unzippedFile))
            {
                return ZipFile(unzippedStream, fileNameInArchive);
            }
        }

        /// <summary>
        /// Zips a file.
        /// </summary>
        /// <param name="unzippedFilePath">Unzipped file path.</param>
        /// <param name="fileNameInArchive">
        /// File name in archive.
        /// If <paramref name="fileNameInArchive"/> is null then the file name of the unzipped file is used.
        /// </param>
        public static byte[] ZipFile(string unzippedFilePath, string fileNameInArchive = null)
        {
            using (var unzippedStream = new FileStream(unzippedFilePath, FileMode.Open, FileAccess.Read))
            {
                // A null name falls back to the bare file name, so a path like
                // "C:\data\report.txt" is stored as "report.txt" with no folders.
                return ZipFile(unzippedStream, fileNameInArchive ?? Path.GetFileName(unzippedFilePath));
            }
        }

        /// <summary>
        /// Zips a file.
        /// </summary>
        /// <param name="unzippedStream">Unzipped stream.</param>
        /// <param name="fileNameInArchive">File name in archive.</param>
        public static byte[] ZipFile(Stream unzippedStream, string fileNameInArchive)
        {
            using (var zippedStream = new MemoryStream())
            {
                using (var archive = new Ionic.Zip.ZipFile())
                {
                    // The entry holds only a reference to the stream; the content is read during
                    // Save, so the stream must stay open and positioned at the data until then.
                    archive.AddEntry(fileNameInArchive, unzippedStream);
                    archive.Save(zippedStream);

                    // The bytes are copied out before the archive and stream are disposed, so the
                    // returned array outlives both.
                    return zippedStream.ToArray();
                }
            }
        }

        /// <summary>
        /// Unzips a file.
        /// </summary>
        /// <param name="zippedFile">Zipped file.</param>
        public static byte[] UnzipFile(byte[] zippedFile)
        {
            using (var unzippedStream = new MemoryStream())
            {
                // Only the first entry is extracted; any further entries in the archive are
                // ignored, and an archive with no entries fails here.
                using (var archive = Ionic.Zip.ZipFile.Read(new MemoryStream(zippedFile)))
                {
                    archive[0].Extract(unzippedStream);
                    return unzippedStream.ToArray();
                }
            }
        }

        /// <summary>
        /// Zips files to zip archive.
        /// </summary>
        /// <param name="files">Files.</param>
        public static byte[] GetZippedArchive(Dictionary<string, byte[]> files)
        {
            using (var zipArchiveStream = new MemoryStream())
            {
                using (var zipArchive = new Ionic.Zip.ZipFile())
                {
                    foreach (var file in files)
                    {
                        // Each key becomes the entry name; keys are unique in the dictionary, so
                        // no two entries share a name.
                        zipArchive.AddEntry(file.Key, file.Value);
                    }

                    zipArchive.Save(zipArchiveStream);
                }

                // ToArray still works after Save, and it copies only the written length, not the
                // stream's spare capacity.
                return zipArchiveStream.ToArray();
            }
        }
        
        /// <summary>
        /// Unzips archive files.
        /// </summary>
        /// <param name="zippedFile">Zipped archive.</param>
        public static Dictionary<string, byte[]> UnzipFiles(byte[] zippedFile)
        {
            var unzippedFiles = new Dictionary<string, byte[]>();
            using (var zipArchive = Ionic.Zip.ZipFile.Read(new MemoryStream(zippedFile)))
            {
                foreach (var zipEntry in zipArchive)
                {
                    using (var unzippedStream = new MemoryStream())
                    {
                        zipEntry.Extract(unzippedStream);
                        // Add throws on a repeated name, so an archive holding two entries with
                        // the same file name fails instead of keeping either one.
                        unzippedFiles.Add(zipEntry.FileName, unzippedStream.ToArray());
                    }
                }
            }

            return unzippedFiles;
        }
    }
}
