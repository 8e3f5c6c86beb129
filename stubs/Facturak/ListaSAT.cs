// Stands in for the data behind the Facturak web service: the SAT's published lists of Article 69
// and 69-B, read from the CSV files as the SAT publishes them (title lines, then a header row).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace FacturakStandIn
{
    /// <summary>
    /// One of the SAT's lists: per RFC, the fields of the service's answer, each taken from the
    /// list's column whose header starts with the given text (compared without accents or case).
    /// </summary>
    public class ListaSAT
    {
        /// <summary>Article 69: the fields of Articulo69response and the SAT's column of each.</summary>
        public static readonly string[,] Articulo69 =
        {
            { "RazonSocial", "RAZON SOCIAL" }, { "Tipo", "SUPUESTO" }, { "Persona", "TIPO PERSONA" },
            { "FechaInicial", "FECHAS DE PRIMERA PUBLICACION" }, { "FechaPublicacion", "FECHA DE PUBLICACION" },
        };

        /// <summary>Article 69-B: the fields of Articulo69Bresponse and the SAT's column of each.</summary>
        public static readonly string[,] Articulo69B =
        {
            { "RazonSocial", "NOMBRE DEL CONTRIBUYENTE" }, { "Tipo", "SITUACION DEL CONTRIBUYENTE" },
            { "InfoSATpresunto", "NUMERO Y FECHA DE OFICIO GLOBAL DE PRESUNCION SAT" },
            { "InfoDOFpresunto", "NUMERO Y FECHA DE OFICIO GLOBAL DE PRESUNCION DOF" },
            { "InfoDesvirtuaron", "NUMERO Y FECHA DE OFICIO GLOBAL DE CONTRIBUYENTES QUE DESVIRTUARON SAT" },
            { "InfoDefinitivo", "NUMERO Y FECHA DE OFICIO GLOBAL DE DEFINITIVOS SAT" },
            { "FechaSATpresunto", "PUBLICACION PAGINA SAT PRESUNTOS" }, { "FechaDOFpresunto", "PUBLICACION DOF PRESUNTOS" },
            { "FechaSATdesvirtuaron", "PUBLICACION PAGINA SAT DESVIRTUADOS" }, { "FechaDOFdesvirtuaron", "PUBLICACION DOF DESVIRTUADOS" },
            { "FechaSATdefinitivo", "PUBLICACION PAGINA SAT DEFINITIVOS" }, { "FechaDOFdefinitivo", "PUBLICACION DOF DEFINITIVOS" },
        };

        private readonly Dictionary<string, string[]> rows = new Dictionary<string, string[]>();

        public string Name { get; }
        /// <summary>The answer's fields after RFC, in the order of the answer's class.</summary>
        public string[] Fields { get; }
        public int Count => rows.Count;

        /// <summary>The list of the file; with no file, an empty list.</summary>
        public ListaSAT(string name, string[,] columns, string file)
        {
            Name = name;
            Fields = Enumerable.Range(0, columns.GetLength(0)).Select(i => columns[i, 0]).ToArray();
            if (file == null) return;

            List<List<string>> records = Csv(Read(file));
            int header = records.FindIndex(r => r.Any(c => Normal(c) == "RFC"));
            if (header < 0)
                throw new InvalidDataException("El archivo " + file + " no tiene la columna RFC.");
            List<string> headers = records[header].Select(Normal).ToList();
            int rfc = headers.IndexOf("RFC");
            int[] source = Enumerable.Range(0, Fields.Length).Select(i => headers.FindIndex(h => h.StartsWith(columns[i, 1], StringComparison.Ordinal))).ToArray();
            foreach (List<string> record in records.Skip(header + 1).Where(r => r.Count > rfc && r[rfc].Trim() != ""))
                rows[record[rfc].Trim().ToUpperInvariant()] = source.Select(c => c >= 0 && c < record.Count ? record[c].Trim() : "").ToArray();
        }

        /// <summary>The fields of the RFC's row (in the order of Fields); null when the RFC is not listed.</summary>
        public string[] Find(string rfc)
        {
            string[] row;
            return rows.TryGetValue(rfc.Trim().ToUpperInvariant(), out row) ? row : null;
        }

        /// <summary>The whole list as a table: RFC, Nombre (the name) and the other fields as text.</summary>
        public DataTable Table()
        {
            var table = new DataTable(Name);
            table.Columns.Add("RFC");
            foreach (string field in Fields)
                table.Columns.Add(field == "RazonSocial" ? "Nombre" : field);
            foreach (var row in rows)
                table.Rows.Add(new object[] { row.Key }.Concat(row.Value).ToArray());
            return table;
        }

        /// <summary>The SAT's files come in UTF-8 or in Windows-1252.</summary>
        private static string Read(string file)
        {
            byte[] bytes = File.ReadAllBytes(file);
            try { return new UTF8Encoding(false, true).GetString(bytes).TrimStart('\uFEFF'); }
            catch (DecoderFallbackException) { return Encoding.GetEncoding(1252).GetString(bytes); }
        }

        /// <summary>The records of a CSV text: comma-separated, fields in double quotes may hold commas, quotes ("") and line breaks.</summary>
        private static List<List<string>> Csv(string text)
        {
            var records = new List<List<string>>();
            var record = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c != '"') field.Append(c);
                    else if (i + 1 < text.Length && text[i + 1] == '"') field.Append(text[++i]);
                    else quoted = false;
                }
                else if (c == '"') quoted = true;
                else if (c == ',') { record.Add(field.ToString()); field.Clear(); }
                else if (c == '\n')
                {
                    record.Add(field.ToString().TrimEnd('\r'));
                    field.Clear();
                    records.Add(record);
                    record = new List<string>();
                }
                else field.Append(c);
            }
            if (field.Length > 0 || record.Count > 0)
            {
                record.Add(field.ToString().TrimEnd('\r'));
                records.Add(record);
            }
            return records;
        }

        /// <summary>A header as compared: without accents, upper case, single spaces.</summary>
        private static string Normal(string header)
        {
            string plain = new string(header.Normalize(NormalizationForm.FormD).Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray());
            return string.Join(" ", plain.ToUpperInvariant().Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
