using System;
using System.Data;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.PROCNASA;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer
{
    /// <summary>Files attached to records (such as a CFDI's PDF), book ArchivosAdjuntos: FileName and FileData in Base64.</summary>
    public class CLS_FileAttach
    {
        public const string BookName = "ArchivosAdjuntos";

        /// <summary>The attachment with that record number, with its contents when asked; null when there is none.</summary>
        public CLS_FileAttachInfo GetFileAttach(int id, bool withData)
        {
            DataTable records = new CLS_MAESTRA { ConnectionString = GLOBAL.CONFIG.SystemConnectionString }.GetRecords(BookName, "NUM_DOC = @p0", id);
            if (records == null || records.Rows.Count == 0)
                return null;
            DataRow row = records.Rows[0];
            return new CLS_FileAttachInfo
            {
                Id = id,
                FileName = row["FileName"].ToString(),
                FileData = withData ? Convert.FromBase64String(row["FileData"].ToString()) : null
            };
        }
    }
}
