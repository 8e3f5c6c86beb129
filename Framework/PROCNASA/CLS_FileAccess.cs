using System.IO;

namespace LORVAVEX.PROCNASA
{
    /// <summary>Files the satellites write.</summary>
    public static class CLS_FileAccess
    {
        /// <summary>Writes the bytes to the path, replacing a file that is there.</summary>
        public static void WriteFile(string path, byte[] data)
        {
            File.WriteAllBytes(path, data);
        }
    }
}
