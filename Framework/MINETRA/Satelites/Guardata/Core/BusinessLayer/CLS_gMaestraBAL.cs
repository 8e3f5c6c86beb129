using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using LORVAVEX.MINETRA.CoreFoundation.Common.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.PROCNASA;

namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer
{
    /// <summary>
    /// The master book of imported CFDI: Guardata's gMaestra; the AuditaNET variant (gMaestraSAT)
    /// names its book and columns through BookName and Fields.
    /// </summary>
    public class CLS_gMaestraBAL
    {
        public const string NotFoundUUID = "No se encontro el UUID";
        public const string NotFoundRFC = "No se encontro el RFC";

        private string connectionString;

        public string ConnectionString
        {
            get { return string.IsNullOrEmpty(connectionString) ? GLOBAL.CONFIG.SystemConnectionString : connectionString; }
            set { connectionString = value; }
        }

        protected virtual string BookName
        {
            get { return "gMaestra"; }
        }

        protected virtual CLS_gMaestraInfo.FieldNames Fields
        {
            get { return new CLS_gMaestraInfo.FieldNames(); }
        }

        public CLS_gMaestraInfo GetEntityObjects(int id)
        {
            DataTable records = Records("NUM_DOC = @p0", id);
            return records.Rows.Count == 0 ? null : GetEntityObjects(records.Rows[0], Fields);
        }

        /// <summary>A record read from a row whose columns are named by the field names; a missing or null column leaves the field empty.</summary>
        public CLS_gMaestraInfo GetEntityObjects(DataRow row, CLS_gMaestraInfo.FieldNames f)
        {
            Func<string, object> v = c => row.Table.Columns.Contains(c) && row[c] != DBNull.Value ? row[c] : null;
            Func<string, string> s = c => v(c)?.ToString();
            Func<string, double> d = c => v(c) == null ? 0 : Convert.ToDouble(v(c));
            Func<string, bool> b = c => v(c) != null && Convert.ToBoolean(v(c));
            Func<string, DateTime> t = c => v(c) == null ? DateTime.MinValue : Convert.ToDateTime(v(c));
            return new CLS_gMaestraInfo
            {
                ID = Convert.ToInt32(v(f.ID) ?? 0), uuid = s(f.UUID), Serie = s(f.Serie), Folio = s(f.Folio),
                FechaFacturacion = t(f.FechaFacturacion), FechaTimbrado = t(f.FechaTimbrado), TipoComprobante = s(f.TipoComprobante), Origen = s(f.Origen),
                RFCEmisor = s(f.RFCEmisor), RazonSocialEmisor = s(f.RazonSocialEmisor), RFCReceptor = s(f.RFCReceptor), RazonSocialReceptor = s(f.RazonSocialReceptor),
                Moneda = s(f.Moneda), TipoDeCambio = d(f.TipoCambio), Subtotal = d(f.Subtotal), Descuento = d(f.Descuento), Total = d(f.Total),
                Cancelado = b(f.Cancelado), IsValid = b(f.IsValid), Informacion = s(f.Informacion), XML = s(f.XML), VersionCFDI = s(f.Version),
                EstatusSAT = s(f.Estatus), FechaIniSAT = s(f.FechaIni), FechaUltSAT = s(f.FechaUlt), IdPDF = (int)d(f.IdPDF), AgrupacionID = (int)d(f.AgrupacionID),
                PeriodicidadPago = s(f.PeriodicidadPago), TipoNomina = s(f.TipoNomina)
            };
        }

        /// <summary>The record's CFDI text, or null.</summary>
        public string GetXML(int id)
        {
            DataTable records = Records("NUM_DOC = @p0", id);
            return records.Rows.Count == 0 || records.Rows[0][Fields.XML] == DBNull.Value ? null : records.Rows[0][Fields.XML].ToString();
        }

        /// <summary>The CFDI text of the UUID, or null.</summary>
        public string GetGenericXML(string uuid)
        {
            DataTable records = Records(string.Format("[{0}] = @p0", Fields.UUID), uuid);
            return records.Rows.Count == 0 || records.Rows[0][Fields.XML] == DBNull.Value ? null : records.Rows[0][Fields.XML].ToString();
        }

        /// <summary>
        /// The record of the UUID with Version set. A UUID not found gives a record whose uuid is
        /// NotFoundUUID; a record without an issuer's or receiver's name carries NotFoundRFC there.
        /// </summary>
        public CLS_gMaestraInfo GetCFDIByUUID(string uuid)
        {
            DataTable records = Records(string.Format("[{0}] = @p0", Fields.UUID), uuid);
            if (records.Rows.Count == 0)
                return new CLS_gMaestraInfo { uuid = NotFoundUUID, Version = string.Empty };
            CLS_gMaestraInfo info = GetEntityObjects(records.Rows[0], Fields);
            info.Version = info.VersionCFDI ?? string.Empty;
            if (string.IsNullOrEmpty(info.RazonSocialEmisor))
                info.RazonSocialEmisor = NotFoundRFC;
            if (string.IsNullOrEmpty(info.RazonSocialReceptor))
                info.RazonSocialReceptor = NotFoundRFC;
            return info;
        }

        /// <summary>Writes every field of the record but its CFDI text.</summary>
        public void Save(CLS_gMaestraInfo info)
        {
            CLS_gMaestraInfo.FieldNames f = Fields;
            Func<DateTime, string> date = t => t == DateTime.MinValue ? string.Empty : t.ToString(CultureInfo.CurrentCulture);
            Func<double, string> num = n => n.ToString(CultureInfo.CurrentCulture);
            var values = new List<CLS_FieldValues>
            {
                new CLS_FieldValues(f.UUID, info.uuid), new CLS_FieldValues(f.Serie, info.Serie), new CLS_FieldValues(f.Folio, info.Folio),
                new CLS_FieldValues(f.FechaFacturacion, date(info.FechaFacturacion), ModEnums.FieldType.FECHA), new CLS_FieldValues(f.FechaTimbrado, date(info.FechaTimbrado), ModEnums.FieldType.FECHA),
                new CLS_FieldValues(f.TipoComprobante, info.TipoComprobante), new CLS_FieldValues(f.Origen, info.Origen),
                new CLS_FieldValues(f.RFCEmisor, info.RFCEmisor), new CLS_FieldValues(f.RazonSocialEmisor, info.RazonSocialEmisor),
                new CLS_FieldValues(f.RFCReceptor, info.RFCReceptor), new CLS_FieldValues(f.RazonSocialReceptor, info.RazonSocialReceptor),
                new CLS_FieldValues(f.Moneda, info.Moneda), new CLS_FieldValues(f.TipoCambio, num(info.TipoDeCambio), ModEnums.FieldType.REAL),
                new CLS_FieldValues(f.Subtotal, num(info.Subtotal), ModEnums.FieldType.REAL), new CLS_FieldValues(f.Descuento, num(info.Descuento), ModEnums.FieldType.REAL),
                new CLS_FieldValues(f.Total, num(info.Total), ModEnums.FieldType.REAL), new CLS_FieldValues(f.Cancelado, info.Cancelado ? "1" : "0", ModEnums.FieldType.Boolean),
                new CLS_FieldValues(f.IsValid, info.IsValid ? "1" : "0", ModEnums.FieldType.Boolean), new CLS_FieldValues(f.Informacion, info.Informacion),
                new CLS_FieldValues(f.Version, info.VersionCFDI), new CLS_FieldValues(f.Estatus, info.EstatusSAT),
                new CLS_FieldValues(f.FechaIni, info.FechaIniSAT), new CLS_FieldValues(f.FechaUlt, info.FechaUltSAT),
                new CLS_FieldValues(f.AgrupacionID, info.AgrupacionID.ToString(), ModEnums.FieldType.integer),
                new CLS_FieldValues(f.PeriodicidadPago, info.PeriodicidadPago), new CLS_FieldValues(f.TipoNomina, info.TipoNomina)
            };
            if (Functions.UpdateinBook(BookName, values, null, info.ID, ConnectionString) == 0)
                throw new Exception(string.Format("No existe el registro [{0}] del libro [{1}]", info.ID, BookName));
        }

        /// <summary>
        /// The name of an exported file: the format with each {Field} (UUID, Serie, Folio, RFCEmisor,
        /// RFCReceptor, Fecha) replaced by the record's value; an empty format gives the UUID.
        /// </summary>
        public string GetMaestraOutputFileName(CLS_gMaestraInfo info, string format)
        {
            if (string.IsNullOrWhiteSpace(format))
                format = "{UUID}";
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "UUID", info.uuid }, { "Serie", info.Serie }, { "Folio", info.Folio }, { "RFCEmisor", info.RFCEmisor },
                { "RFCReceptor", info.RFCReceptor }, { "Fecha", info.FechaFacturacion.ToString("yyyyMMdd") }
            };
            string name = Regex.Replace(format, @"\{(\w+)\}", m => values.TryGetValue(m.Groups[1].Value, out string value) ? value : m.Value);
            return string.Concat(name.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c));
        }

        /// <summary>Guardata's monthly summary of the advanced search (see GetResumenMensual).</summary>
        public DataTable GetResumenMensualBusquedaAvanzadaMejorada(Hashtable parameters)
        {
            return GetResumenMensual(parameters);
        }

        /// <summary>AuditaNET's monthly summary of the advanced search (see GetResumenMensual).</summary>
        public DataTable GetResumenMensualBusquedaAvanzadaMejoradaSAT(Hashtable parameters)
        {
            return GetResumenMensual(parameters);
        }

        /// <summary>
        /// The number of CFDI of the book per grouping, origin, kind, year and month of invoicing
        /// (AgrupacionId, Origen, TipoComprobante, Anio, Mes, Comprobantes) that meet the search's
        /// filters. The filters come as the search builds them, lists of quoted values ("'1', '2'"),
        /// an empty list filtering nothing: @TIPOFECHA "AnioyMes" (@Anio and the months @Mes),
        /// "Fechas" (@FHAINI to @FHAFIN, yyyy-MM-dd, both days included) or none; @Origen; @Tipo;
        /// @Estatus ('0' current, '1' cancelled); @RFCEmisor, @RFCReceptor, @UUID, @Serie, @Folio;
        /// and the total compared by @Signo with @Cantidad when this is not 0.
        /// </summary>
        protected DataTable GetResumenMensual(Hashtable parameters)
        {
            CLS_gMaestraInfo.FieldNames f = Fields;
            var where = new List<string> { "NUM_DOC > 0" };
            var values = new List<object>();
            Func<object, string> add = value => { values.Add(value); return "@p" + (values.Count - 1); };
            Action<string, string> inList = (column, key) =>
            {
                List<string> list = Valores(parameters[key]);
                if (list.Count > 0)
                    where.Add(string.Format("{0} IN ({1})", column, string.Join(", ", list.Select(add))));
            };

            string tipoFecha = Convert.ToString(parameters["@TIPOFECHA"]);
            if (string.Equals(tipoFecha, "AnioyMes", StringComparison.OrdinalIgnoreCase))
            {
                where.Add(string.Format("YEAR([{0}]) = {1}", f.FechaFacturacion, add(Convert.ToInt32(parameters["@Anio"]))));
                where.Add(string.Format("MONTH([{0}]) IN ({1})", f.FechaFacturacion, string.Join(", ", Valores(parameters["@Mes"]).Select(m => add(int.Parse(m))))));
            }
            else if (string.Equals(tipoFecha, "Fechas", StringComparison.OrdinalIgnoreCase))
            {
                DateTime fin = DateTime.ParseExact(Convert.ToString(parameters["@FHAFIN"]), "yyyy-MM-dd", CultureInfo.InvariantCulture).AddDays(1);
                where.Add(string.Format("[{0}] >= {1} AND [{0}] < {2}", f.FechaFacturacion, add(DateTime.ParseExact(Convert.ToString(parameters["@FHAINI"]), "yyyy-MM-dd", CultureInfo.InvariantCulture)), add(fin)));
            }
            inList(string.Format("[{0}]", f.Origen), "@Origen");
            inList(string.Format("LOWER([{0}])", f.TipoComprobante), "@Tipo");
            List<string> estatus = Valores(parameters["@Estatus"]);
            if (estatus.Count > 0)
                where.Add(string.Format("ISNULL([{0}], 0) IN ({1})", f.Cancelado, string.Join(", ", estatus.Select(e => add(int.Parse(e))))));
            inList(string.Format("[{0}]", f.RFCEmisor), "@RFCEmisor");
            inList(string.Format("[{0}]", f.RFCReceptor), "@RFCReceptor");
            inList(string.Format("[{0}]", f.UUID), "@UUID");
            inList(string.Format("[{0}]", f.Serie), "@Serie");
            inList(string.Format("[{0}]", f.Folio), "@Folio");
            decimal cantidad = Convert.ToDecimal(parameters["@Cantidad"] ?? 0m, CultureInfo.CurrentCulture);
            string signo = Convert.ToString(parameters["@Signo"]);
            if (cantidad != 0 && new[] { "=", "<", "<=", ">", ">=", "<>" }.Contains(signo))
                where.Add(string.Format("[{0}] {1} {2}", f.Total, signo, add(cantidad)));

            string header = new CLS_MAESTRA { ConnectionString = ConnectionString }.GetHeaderTableName(BookName);
            string groups = string.Format("[{0}], [{1}], [{2}], YEAR([{3}]), MONTH([{3}])", f.AgrupacionID, f.Origen, f.TipoComprobante, f.FechaFacturacion);
            string sql = string.Format("SELECT [{0}] AS AgrupacionId, [{1}] AS Origen, [{2}] AS TipoComprobante, YEAR([{3}]) AS Anio, MONTH([{3}]) AS Mes, COUNT(*) AS Comprobantes FROM [{4}] WHERE {5} GROUP BY {6} ORDER BY {6}",
                f.AgrupacionID, f.Origen, f.TipoComprobante, f.FechaFacturacion, header, string.Join(" AND ", where), groups);
            return Query(sql, values.ToArray());
        }

        /// <summary>The values of a list as the search builds it: "'A', 'B''C'" gives A and B'C; a list without quotes is split at its commas.</summary>
        protected static List<string> Valores(object lista)
        {
            string text = Convert.ToString(lista) ?? string.Empty;
            if (!text.Contains("'"))
                return text.Split(',').Select(v => v.Trim()).Where(v => v.Length > 0).ToList();
            return Regex.Matches(text, "'((?:[^']|'')*)'").Cast<Match>().Select(m => m.Groups[1].Value.Replace("''", "'")).ToList();
        }

        /// <summary>The book's live records that meet the condition (values as @p0…).</summary>
        protected DataTable Records(string condition, params object[] values)
        {
            DataTable records = new CLS_MAESTRA { ConnectionString = ConnectionString }.GetRecords(BookName, condition, values);
            if (records == null)
                throw new Exception(string.Format("No existe el libro [{0}]", BookName));
            return records;
        }

        protected DataTable Query(string sql, params object[] values)
        {
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand(sql, connection))
            using (var adapter = new SqlDataAdapter(command))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                var table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }
    }
}
