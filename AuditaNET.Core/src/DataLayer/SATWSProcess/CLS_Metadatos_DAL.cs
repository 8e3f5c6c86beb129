using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORVAVEX.MINETRA.CoreFoundation.Common.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.SATWSProcess
{
    /// <summary>A book of CFDI metadata (gMetadatosSAT, gPHPMetadatosSAT) in the SAT's layout; an empty connection string means the project's database.</summary>
    public class CLS_Metadatos_DAL
    {
        public static readonly string[] Fields = { "Uuid", "RfcEmisor", "NombreEmisor", "RfcReceptor", "NombreReceptor", "FechaEmision", "Monto", "EfectoComprobante", "Estatus", "FechaCancelacion" };

        private readonly string BookName;
        public string ConnectionString { get; set; }

        public CLS_Metadatos_DAL(string bookName, string connectionString)
        {
            BookName = bookName;
            ConnectionString = string.IsNullOrWhiteSpace(connectionString) ? GLOBAL.CONFIG.SystemConnectionString : connectionString;
        }

        /// <summary>Adds the rows whose Uuid the book does not hold yet, with the fields of the layout the table has.</summary>
        public void Import(DataTable metadatos)
        {
            string header = new CLS_MAESTRA { ConnectionString = ConnectionString }.GetHeaderTableName(BookName);
            var held = new HashSet<string>(SqlHelper.ExecuteDatatable(string.Format("SELECT Uuid FROM [{0}] WHERE NUM_DOC > 0", header), ConnectionString)
                .Rows.Cast<DataRow>().Select(r => r[0].ToString().ToUpperInvariant()));
            foreach (DataRow row in metadatos.Rows)
            {
                if (!held.Add(row["Uuid"].ToString().ToUpperInvariant()))
                    continue;
                Functions.InsertinBook(BookName, Fields.Where(f => metadatos.Columns.Contains(f)).Select(f => new CLS_FieldValues(f, Convert.ToString(row[f]),
                    f.StartsWith("Fecha") ? ModEnums.FieldType.e_datetime : f == "Monto" ? ModEnums.FieldType.e_decimal : ModEnums.FieldType.text)).ToList(), null, ConnectionString);
            }
        }
    }
}
