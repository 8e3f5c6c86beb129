using System;
using System.Data;
using JaldeTec.EntityObjects.ReportesEspeciales;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.PROCNASA.DataAccess;

namespace JaldeTec.DataLayer.ReportesEspeciales
{
    /// <summary>Book QUAVARIAConfigReportesEspeciales: the folders of the special reports.</summary>
    public class CLS_QUAVARIAConfigReportesEspecialesDAL
    {
        public const string BookName = "QUAVARIAConfigReportesEspeciales";
        public String ConnectionString { get; set; }

        public CLS_QUAVARIAConfigReportesEspecialesDAL()
        {
            this.ConnectionString = LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString;
        }

        /// <summary>The configuration record with that number; an exception when the book or the record is missing.</summary>
        public CLS_QUAVARIAConfigReportesEspecialesInfo GetEntityObject(Int32 Id)
        {
            string HeaderTableName = new CLS_MAESTRA() { ConnectionString = this.ConnectionString }.GetHeaderTableName(BookName);
            if (String.IsNullOrEmpty(HeaderTableName))
                throw new Exception(String.Format("No existe el libro {0}", BookName));

            DataTable DT = SqlHelper.ExecuteDatatable(String.Format("SELECT NUM_DOC, DirEntrada, DirSalida, DirSalidaPago FROM {0} WHERE NUM_DOC = {1}", HeaderTableName, Id), this.ConnectionString);
            if (DT.Rows.Count == 0)
                throw new Exception(String.Format("No existe el registro {0} en el libro {1}", Id, BookName));

            DataRow Row = DT.Rows[0];
            return new CLS_QUAVARIAConfigReportesEspecialesInfo
            {
                Id = Convert.ToInt32(Row["NUM_DOC"]),
                DirEntrada = Row["DirEntrada"].ToString(),
                DirSalida = Row["DirSalida"].ToString(),
                DirSalidaPago = Row["DirSalidaPago"].ToString()
            };
        }
    }
}
