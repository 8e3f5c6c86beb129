using System;
using System.Collections.Generic;
using System.Data;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks
{
    /// <summary>The subsets of the eBook (book Subconjuntos).</summary>
    public class CLS_SubSet
    {
        public const string BookName = "Subconjuntos";

        /// <summary>The subset of that code, or null.</summary>
        public CLS_SubsetInfo GetSubSetConfiguration(string code)
        {
            return Get("Code", code);
        }

        /// <summary>The subset with that Id, or null.</summary>
        public CLS_SubsetInfo GetSubSetConfiguration(int Id)
        {
            return Get("NUM_DOC", Id);
        }

        /// <summary>The processes of the subset; not in the first commit.</summary>
        public DataTable GetSubsetProcessList(int subsetId) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");

        private static CLS_SubsetInfo Get(string field, object value)
        {
            DataTable rows = CLS_InternalBook.Find(BookName, new Dictionary<string, object> { { field, value } });
            if (rows.Rows.Count == 0)
                return null;
            DataRow row = rows.Rows[0];
            return new CLS_SubsetInfo
            {
                Id = Convert.ToInt32(row["NUM_DOC"]),
                Code = row["Code"].ToString(),
                Title = row["Title"].ToString(),
                SourceType = (CLS_SubsetInfo.eSubSetSourceType)Convert.ToInt32(row["SourceType"]),
                SourceId = Convert.ToInt32(row["SourceId"]),
                AllowNew = Convert.ToBoolean(row["AllowNew"]),
                AllowEdit = Convert.ToBoolean(row["AllowEdit"]),
                AllowDelete = Convert.ToBoolean(row["AllowDelete"]),
                DisplayEmailButton = Convert.ToBoolean(row["DisplayEmailButton"]),
                DisplayExcelButton = Convert.ToBoolean(row["DisplayExcelButton"]),
                DisplayPreviewButton = Convert.ToBoolean(row["DisplayPreviewButton"])
            };
        }

        /// <summary>Stores the subset (a new one when its Id is 0); returns its Id.</summary>
        public int Save(CLS_SubsetInfo subset)
        {
            return CLS_InternalBook.Save(BookName, subset.Id, new Dictionary<string, object>
            {
                { "Code", subset.Code }, { "Title", subset.Title }, { "SourceType", (int)subset.SourceType }, { "SourceId", subset.SourceId },
                { "AllowNew", subset.AllowNew }, { "AllowEdit", subset.AllowEdit }, { "AllowDelete", subset.AllowDelete },
                { "DisplayEmailButton", subset.DisplayEmailButton }, { "DisplayExcelButton", subset.DisplayExcelButton }, { "DisplayPreviewButton", subset.DisplayPreviewButton }
            }, null);
        }
    }
}
