using System.Collections.Generic;
using System.IO;

namespace ZipUtils
{
    /// <summary>
    /// Helper methods for working with zip archives.
    /// </summary>
    public class ZipUtility : IZipUtility
    {
        /// <summary>
        /// Zips a file.
        /// </summary>
        /// <param name="unzippedFile">Unzipped file content.</param>
        /// <param name="fileNameInArchive">File name in archive.</param>
        public byte[] ZipFile(byte[] unzippedFile, string fileNameInArchive)
        {
            // Every member only forwards to the static helper, so behaviour, defaults and
            // exceptions are the same as there.
            return Syvetix.Utils.ZipUtils.ZipFile(unzippedFile, fileNameInArchive);
        }

        /// <summary>
        /// Zips a file.
        /// </summary>
        /// <param name="unzippedFilePath">Unzipped file path.</param>
        /// <param name="fileNameInArchive">
        /// File name in archive.
        /// If <paramref name="fileNameInArchive"/> is null then the file name of the unzipped file is used.
        /// </param>
        public byte[] ZipFile(string unzippedFilePath, string fileNameInArchive = null)
        {
            // Passing null keeps the helper's fallback to the file name taken from the path.
            return Syvetix.Utils.ZipUtils.ZipFile(unzippedFilePath, fileNameInArchive);
        }

        /// <summary>
        /// Zips a file.
        /// </summary>
        /// <param name="unzippedStream">Unzipped stream.</param>
        /// <param name="fileNameInArchive">File name in archive.</param>
        public byte[] ZipFile(Stream unzippedStream, string fileNameInArchive)
        {
            // The stream is still the caller's to dispose, and its content is read from the
            // current position.
            return Syvetix.Utils.ZipUtils.ZipFile(unzippedStream, fileNameInArchive);
        }

        /// <summary>
        /// Unzips a file.
        /// </summary>
        /// <param name="zippedFile">Zipped file.</param>
        public byte[] UnzipFile(byte[] zippedFile)
        {
            return Syvetix.Utils.ZipUtils.UnzipFile(zippedFile);
        }

        /// <summary>
        /// Zips files to zip archive.
        /// </summary>
        /// <param name="files">Files.</param>
        public byte[] GetZippedArchive(Dictionary<string, byte[]> files)
        {
            // Entry order and names follow the dictionary exactly as in the helper.
            return Syvetix.Utils.ZipUtils.GetZippedArchive(files);
        }

        /// <summary>
        /// Unzips archive files.
        /// </summary>
        /// <param name="zippedFile">Zipped archive.</param>
        public Dictionary<string, byte[]> UnzipFiles(byte[] zippedFile)
        {
            return Syvetix.Utils.ZipUtils.UnzipFiles(zippedFile);
        }
    }
}
