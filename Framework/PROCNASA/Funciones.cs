using System;
using System.Text.RegularExpressions;

namespace LORVAVEX.PROCNASA
{
    /// <summary>Text helpers of the satellites.</summary>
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

        /// <summary>Doubles each single quote, so the text stays inside a SQL literal: O'Neil gives O''Neil.</summary>
        public static string sqlEscape(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>Keeps letters, digits, '_' and '.': "-12" gives "12".</summary>
        public static string RemoveSpecialCharacters(string value)
        {
            return Regex.Replace(value ?? string.Empty, "[^a-zA-Z0-9_.]+", string.Empty);
        }

        /// <summary>The folder with its trailing separator.</summary>
        public static string mod_path_(string path)
        {
            path = path ?? string.Empty;
            return path.EndsWith("\\") || path.EndsWith("/") ? path : path + System.IO.Path.DirectorySeparatorChar;
        }
    }
}
