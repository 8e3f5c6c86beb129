/*
 * Loads the newest record of the Aud_FielTemporal book into a CLS_FielTemporalInfo and,
 * separately, reads the RFC value of the eFact_CompanyInfo book. Both resolve the physical table
 * through CLS_MAESTRA.GetHeaderTableName on ConnectionString, which falls back to the global
 * system connection when the constructor receives a blank string. GetFIEL passes the single row it
 * reads to GetFIELInfo. GetFIELInfo converts the dates only when they are present and decrypts
 * ClavePrivada when it looks like Base64.
 */
using JaldeTec.EntityObjects;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.PROCNASA.DataAccess;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace JaldeTec.DataLayer
{
    public class CLS_FielTemporal_DAL
    {
        /// <summary>
        /// Book key passed to GetHeaderTableName; the table actually queried is whatever name that
        /// lookup returns.
        /// </summary>
        public const string BookName = "Aud_FielTemporal";
        #region Properties

        public string ConnectionString { get; set; }
        /// <summary>
        /// Overwritten by every GetFIEL call with the resolved table name; an empty lookup result
        /// makes GetFIEL return null without querying.
        /// </summary>
        private String TableName = String.Empty;
        #endregion
        #region Constructor
        public CLS_FielTemporal_DAL(string ConnectionString = "")
        {
            // Null, empty and whitespace-only arguments all fall back to the global system
            // connection string.
            if (String.IsNullOrWhiteSpace(ConnectionString))
            {
                this.ConnectionString = GLOBAL.CONFIG.SystemConnectionString;
            }
            else
            {
                this.ConnectionString = ConnectionString;
            }
        }
        #endregion
        #region "Metodos Publicos"

        public CLS_FielTemporalInfo GetFIEL()
        {


            TableName = new CLS_MAESTRA() { ConnectionString = ConnectionString }.GetHeaderTableName(BookName);
            if (!string.IsNullOrEmpty(TableName))
            {
                // With Num_Doc as {0} and a table T as {1} this becomes select top 1 * from T
                // where Num_Doc > 0 order by Num_Doc desc; so only the record with the highest
                // positive Num_Doc is read, and an empty table gives null.
                string query = string.Format("select top 1 * from {1} where {0} > 0 order by {0} desc;", "Num_Doc", TableName);
                DataTable dt = SqlHelper.ExecuteDatatable(query, ConnectionString);
                if (dt != null && dt.Rows.Count > 0)
                {
                    return GetFIELInfo(dt.Rows[0]);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }

        }

        private CLS_FielTemporalInfo GetFIELInfo(DataRow row)
        {
            if (row != null)
            {
              
                CLS_FielTemporalInfo objInfo = new CLS_FielTemporalInfo();
                //  Database Field           Vs Entity Property
                #region Asignacion Valores
                //Register Number
                objInfo.Id = Convert.ToInt32(row["Num_Doc"]);
                objInfo.RutaCertificado = row["RutaCertificado"].ToString();
                objInfo.RutaKey = row["RutaKey"].ToString();
                objInfo.ClavePrivada = row["ClavePrivada"].ToString();
                objInfo.RFC = row["RFC"].ToString();
                // A DBNull column turns into empty text here, so each date is converted only when
                // text exists; otherwise the property keeps its default instead of
                // Convert.ToDateTime throwing.
                if (!string.IsNullOrEmpty(row["ValidoDe"].ToString()))
                {
                    objInfo.ValidoDe = Convert.ToDateTime(row["ValidoDe"].ToString());
                     }
                if (!string.IsNullOrEmpty(row["ValidoHasta"].ToString()))
                {
                    objInfo.ValidoHasta = Convert.ToDateTime(row["ValidoHasta"].ToString());
                }
              
                // Only non-blank text that Funciones.IsBase64String accepts goes to
                // AES256_Decrypt; if decryption throws, the exception is discarded and
                // ClavePrivada keeps the text read from the row.
                if (!String.IsNullOrWhiteSpace(objInfo.ClavePrivada) && Funciones.IsBase64String(objInfo.ClavePrivada))
                {
                    try { objInfo.ClavePrivada = CLS_Encryption.AES256_Decrypt(objInfo.ClavePrivada); } catch { }
                }
                #endregion
                return objInfo;
            }
            else
            {
                throw new ArgumentNullException("El Valor del registro especificado está vacio.");
            }
        }

        public String GetCompanyRFC()
        {
            CLS_MAESTRA objDmsGlobal = new CLS_MAESTRA() { ConnectionString = ConnectionString };
            // An empty table name for the company book returns an empty string without running any
            // query.
            string empresaName = objDmsGlobal.GetHeaderTableName("eFact_CompanyInfo");
            if (!String.IsNullOrEmpty(empresaName))
            {
                StringBuilder Strb = new StringBuilder();
                // The statement has no filter, so the result is whatever single value
                // ExecuteScalar yields from the table; Convert.ToString turns a null result into
                // an empty string.
                Strb.AppendLine("SELECT RFC FROM " + empresaName);
                return Convert.ToString(SqlHelper.ExecuteScalar(Strb.ToString(), ConnectionString));
            }
            else
            {
                return "";
            }
        }
        #endregion
    }
}
