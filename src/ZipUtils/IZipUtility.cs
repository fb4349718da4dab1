using System.Collections.Generic;
using System.IO;

namespace ZipUtils
{
    /// <summary>
    /// Interface for <see cref="ZipUtility"/> class.
    /// </summary>
    public interface IZipUtility
    {
        /// <summary>
        /// Zips a file.
        /// </summary>
        /// <param name="unzippedFile">Unzipped file content.</param>
        /// <param name="fileNameInArchive">File name in archive.</param>
        byte[] ZipFile(byte[] unzippedFile, string fileNameInArchive);

        /// <summary>
        /// Zips a file.
        /// </summary>
        /// <param name="unzippedFilePath">Unzipped file path.</param>
        /// <param name="fileNameInArchive">
        /// File name in archive.
        /// If <paramref name="fileNameInArchive"/> is null then the file name of the unzipped file is used.
        /// </param>
        byte[] ZipFile(string unzippedFilePath, string fileNameInArchive);

        /// <summary>
        /// Zips a file.
        /// </summary>
        /// <param name="unzippedStream">Unzipped stream.</param>
        /// <param name="fileNameInArchive">File name in archive.</param>
        byte[] ZipFile(Stream unzippedStream, string fileNameInArchive);

        /// <summary>
        /// Unzips a file.
        /// </summary>
        /// <param name="zippedFile">Zipped file.</param>
        byte[] UnzipFile(byte[] zippedFile);

        /// <summary>
        /// Zips files to zip archive.
        /// </summary>
        /// <param name="files">Files.</param>
        byte[] GetZippedArchive(Dictionary<string, byte[]> files);
        
        /// <summary>
        /// Unzips archive files.
        /// </summary>
        /// <param name="zippedFile">Zipped archive.</param>
        Dictionary<string, byte[]> UnzipFiles(byte[] zippedFile);
    }
}
