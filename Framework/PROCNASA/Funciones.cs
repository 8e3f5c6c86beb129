using System;
using System.IO;

namespace LORVAVEX.PROCNASA
{
    /// <summary>Small helpers of the framework.</summary>
    public static class Funciones
    {
        /// <summary>True when the text is well-formed Base64 (length a multiple of 4, valid characters).</summary>
        public static bool IsBase64String(string value)
        {
            if (string.IsNullOrWhiteSpace(value) || value.Length % 4 != 0)
                return false;
            try
            {
                Convert.FromBase64String(value);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>The folder with its trailing separator.</summary>
        public static string mod_path_(string path)
        {
            path = path ?? string.Empty;
            return path.EndsWith("\\") || path.EndsWith("/") ? path : path + Path.DirectorySeparatorChar;
        }
    }
}
