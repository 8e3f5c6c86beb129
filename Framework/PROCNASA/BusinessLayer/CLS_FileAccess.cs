using System.IO;

namespace LORVAVEX.PROCNASA.BusinessLayer
{
    /// <summary>Files the program writes.</summary>
    public static class CLS_FileAccess
    {
        /// <summary>Writes the bytes to the file, creating its folder; an existing file is replaced.</summary>
        public static void WriteFile(string fileName, byte[] data)
        {
            string folder = Path.GetDirectoryName(fileName);
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
            File.WriteAllBytes(fileName, data);
        }
    }
}
