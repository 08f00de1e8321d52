/*
 * Zips a presentation folder for upload. Entries are relative to the folder, so the folder's own
 * name and everything above it stay out of the archive ("slides/Images/slide1.jpg"). An archive
 * already at the target path is replaced.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace WelteVan.CM.DC.zip
{
    public class selriRelZip
    {
        /// <summary>
        /// Zips every file under folderPath into zipFilePath.
        /// </summary>
        public void zipFile(string folderPath, string zipFilePath)
        {
            // Callers build the paths with backslashes; the file system here may use slashes.
            folderPath = folderPath.Replace('\\', Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar);
            zipFilePath = zipFilePath.Replace('\\', Path.DirectorySeparatorChar);
            if (File.Exists(zipFilePath))
            {
                File.Delete(zipFilePath);
            }
            ZipFile.CreateFromDirectory(folderPath, zipFilePath, CompressionLevel.Optimal, false);
        }
    }
}
