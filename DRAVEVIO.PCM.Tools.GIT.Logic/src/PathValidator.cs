using System.IO;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// Checks a file path typed by the user before a file is written there.
    /// </summary>
    public static class PathValidator
    {
        /// <summary>
        /// True when the path names a file (no invalid characters, not a folder) inside a folder
        /// that exists; false otherwise, without throwing.
        /// </summary>
        public static bool ValidateFilePath(string filePath)
        {
            if (string.IsNullOrEmpty(filePath) || filePath.Trim().Length == 0 || filePath.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                return false;
            }
            string fileName = Path.GetFileName(filePath);
            if (fileName.Length == 0 || fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                return false;
            }
            string directory = Path.GetDirectoryName(Path.GetFullPath(filePath));
            return Directory.Exists(directory);
        }
    }
}
