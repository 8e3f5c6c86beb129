using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.Articulo69;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Articulo69
{
    /// <summary>
    /// What the Article 69 and 69-B lists share: the company's RFCs found in the list, kept with
    /// what the list says of each and the investigation status the user gives it.
    /// </summary>
    public abstract class CLS_Articulo69_BALBase
    {
        protected readonly CLS_Articulo69_DAL DAL;

        protected CLS_Articulo69_BALBase(string bookName)
        {
            DAL = new CLS_Articulo69_DAL(bookName);
        }

        /// <summary>Takes the RFC out of the list.</summary>
        public void DeleteByRFC(string rfc) => DAL.DeleteByRFC(rfc);

        /// <summary>The id of the RFC's record, 0 when the list does not hold it.</summary>
        public int ValidarRFC(string rfc, string tipo)
        {
            DataRow row = DAL.Select("RFC", new object[] { rfc }).Rows.Cast<DataRow>().FirstOrDefault();
            return row == null ? 0 : Convert.ToInt32(row["ID"]);
        }

        /// <summary>The RFC's investigation status (column EstatusInvestigacion); no row when the list does not hold it.</summary>
        public DataTable ValidarEstatusRFC(string rfc) => DAL.Select("RFC", new object[] { rfc });

        public void Insertar(DataRow row) => DAL.Save(row, 0);

        public void Update(DataRow row) => DAL.Save(row, Convert.ToInt32(row["ID"]));

        /// <summary>Sets the status of the records whose ids are listed ("3,5").</summary>
        public void CambiarEstatusInvestigacion(string ids, string estatus) => DAL.SetEstatus(Ids(ids), estatus);

        /// <summary>The records whose ids are listed ("3,5").</summary>
        public DataTable GetListaRFCById(string ids) => DAL.Select("NUM_DOC", Ids(ids));

        /// <summary>
        /// The records of the quoted RFCs ("'A','B'"), each with Marcar (false) and Adjuntos for the
        /// grid; all of them when the list is empty.
        /// </summary>
        public DataTable GetListaRFC(string rfcs)
        {
            List<object> values = string.IsNullOrWhiteSpace(rfcs) ? null
                : rfcs.Split(',').Select(r => (object)r.Trim().Trim('\'').Replace("''", "'")).ToList();
            DataTable table = DAL.Select("RFC", values);
            table.Columns.Add("Marcar", typeof(bool)).DefaultValue = false;
            table.Columns.Add("Adjuntos", typeof(string));
            foreach (DataRow row in table.Rows)
                row["Marcar"] = false;
            return table;
        }

        /// <summary>Mails the result of the last verification; its code is not in the first commit.</summary>
        public void SendEmailResult(string justNew, string withoutIncident, string all)
        {
            throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        }

        private static List<object> Ids(string ids)
        {
            return ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(i => (object)int.Parse(i.Trim())).ToList();
        }
    }
}
