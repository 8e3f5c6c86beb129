/*
 * Reads and writes records of the GrupoExportExcel book. Each method first resolves the book's
 * physical table through CLS_MAESTRA.GetHeaderTableName, stores it in HeaderTableName, and then
 * builds SQL text with String.Format and runs it through SqlHelper on ConnectionString. Reads
 * return DataTables with differing column sets or map one row into CLS_Grupo_Info; every read
 * skips rows whose NUM_DOC is zero or less. Insert and Update pass CLS_FieldValues lists to
 * Functions.InsertinBook and UpdateinBook, while Delete and ExistRegist send SQL directly. Apart
 * from ExistRegist, an empty table name makes each method return null, 0 or an empty list instead
 * of querying.
 */
using JaldeTec.EntityObjects;
using LORVAVEX.MINETRA.CoreFoundation.Common.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.PROCNASA.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace JaldeTec.DataLayer
{
    public class CLS_Grupo_DAL
    {
        public const string BookName = "GrupoExportExcel";
        /// <summary>
        /// Book key for the project table joined in GetProyectName, where its IdGrupo column links
        /// each project to a group's NUM_DOC.
        /// </summary>
        public const string BookNameProyect = "ProyectosExportExcel";
        #region Properties
        public String ConnectionString { get; set; }
        /// <summary>
        /// Reassigned at the start of every method that uses it, so it only reflects the most
        /// recent lookup.
        /// </summary>
        private String HeaderTableName = String.Empty;
        #endregion

        #region Constructor
        public CLS_Grupo_DAL()
        {
            // When the global connection string is empty, ConnectionString stays null until a
            // caller sets it.
            if (!String.IsNullOrEmpty(LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString))
            {
                this.ConnectionString = LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString;
            }
        }
        #endregion

        #region "Metodos Publicos"
        /// <summary>
        ///  Obtine una lista de registros del libro GrupoExportExcel
        /// </summary>
        /// <returns></returns>
        public DataTable GetGrupo()
        {
            CLS_MAESTRA objDmsGlobal = new CLS_MAESTRA() { ConnectionString = this.ConnectionString };
            HeaderTableName = objDmsGlobal.GetHeaderTableName(BookName);

            if (!String.IsNullOrEmpty(HeaderTableName))
            {
                // The arguments fill the placeholders in order, giving select NUM_DOC AS Id, Name
                // As Nombre, Description, Email, StorageDirectory, isnull(IsCompressfile,0) as
                // IsCompressfile, isnull(IdTempleteEmail,0) as IdTempleteEmail, Process, newest
                // first. The isnull wrappers return 0 instead of NULL for those two columns.
                string Sentencia = String.Format("select {1} AS Id,{2} As Nombre,{3},{4},{5},isnull({6},0) as IsCompressfile,isnull({7},0) as IdTempleteEmail,{8} from {0} where {1} > 0 order by {1} desc;", HeaderTableName, "NUM_DOC", "Name", "Description", "Email", "StorageDirectory", "IsCompressfile", "IdTempleteEmail", "Process");
                // The query runs on this.ConnectionString, the same connection used for the
                // table-name lookup.
                DataTable DT = LORVAVEX.PROCNASA.DataAccess.SqlHelper.ExecuteDatatable(Sentencia, this.ConnectionString);
                // A query that matches no rows returns null rather than an empty table, so callers
                // must check for null.
                if (DT != null && DT.Rows.Count > 0)
                {
                    return DT;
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
        /// <summary>
        ///  Obtine una lista de registros del libro GrupoExportExcel
        /// </summary>
        /// <returns></returns>
        public DataTable GetGrupoSimple()
        {
            CLS_MAESTRA objDmsGlobal = new CLS_MAESTRA() { ConnectionString = this.ConnectionString };
            HeaderTableName = objDmsGlobal.GetHeaderTableName(BookName);

            if (!String.IsNullOrEmpty(HeaderTableName))
            {
                // Placeholders map to table, NUM_DOC, Name, Description and Process, so the result
                // has the columns Id, Nombre, Description and Process, newest first.
                string Sentencia = String.Format("select {1} AS Id,{2} As Nombre,{3},{4} from {0} where {1} > 0 order by {1} desc;", HeaderTableName, "NUM_DOC", "Name", "Description", "Process");
                DataTable DT = LORVAVEX.PROCNASA.DataAccess.SqlHelper.ExecuteDatatable(Sentencia, this.ConnectionString);
                if (DT != null && DT.Rows.Count > 0)
                {
                    return DT;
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
        /// <summary>
        ///  Obtine una lista de registros del libro GrupoExportExcel
        /// </summary>
        /// <returns></returns>
        public DataTable GetGrupoControlSimple()
        {
            CLS_MAESTRA objDmsGlobal = new CLS_MAESTRA() { ConnectionString = this.ConnectionString };
            HeaderTableName = objDmsGlobal.GetHeaderTableName(BookName);

            if (!String.IsNullOrEmpty(HeaderTableName))
            {
                // Lightest projection, holding only Id (NUM_DOC) and Nombre (Name), for callers
                // that need a key and a label.
                string Sentencia = String.Format("select {1} AS Id,{2} As Nombre from {0} where {1} > 0 order by {1} desc;", HeaderTableName, "NUM_DOC", "Name");
                DataTable DT = LORVAVEX.PROCNASA.DataAccess.SqlHelper.ExecuteDatatable(Sentencia, this.ConnectionString);
                if (DT != null && DT.Rows.Count > 0)
                {
                    return DT;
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
        /// <summary>
        ///  Obtine un registro del libro GrupoExportExcel
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public CLS_Grupo_Info GetGrupo(Int32 Id)
        {
            CLS_MAESTRA objDmsGlobal = new CLS_MAESTRA() { ConnectionString = this.ConnectionString };
            HeaderTableName = objDmsGlobal.GetHeaderTableName(BookName);
            if (!String.IsNullOrEmpty(HeaderTableName))
            {
                // Unlike GetGrupo(), this query leaves NUM_DOC and Name unaliased, because
                // GetGrupo(DataRow) reads those exact column names. For Id 7 the filter becomes
                // NUM_DOC > 0 AND NUM_DOC=7, so an Id of zero or less can never match and yields
                // null.
                string Sentencia = String.Format("select {1},{3},{4},{5},{6},isnull({7},0) as IsCompressfile,isnull({8},0) as IdTempleteEmail,{9} from {0} where {1} > 0 AND {1}={2}  order by {1} desc;", HeaderTableName, "NUM_DOC", Id, "Name", "Description", "Email", "StorageDirectory", "IsCompressfile", "IdTempleteEmail", "Process");
                DataTable DT = LORVAVEX.PROCNASA.DataAccess.SqlHelper.ExecuteDatatable(Sentencia, this.ConnectionString);
                if (DT != null && DT.Rows.Count > 0)
                {
                    // At most one row is expected for a NUM_DOC, and only the first row returned
                    // is mapped.
                    return GetGrupo(DT.Rows[0]);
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

        /// <summary>
        ///  Obtine Nombre de Proyecto
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public List<String> GetProyectName(Int32 Id)
        {
            List<String> nombresProyectos = new List<String>();
            try
            {
                CLS_MAESTRA objDmsGlobal = new CLS_MAESTRA() { ConnectionString = this.ConnectionString };
                HeaderTableName = objDmsGlobal.GetHeaderTableName(BookName);
                // The project table name is resolved together with the group table so the join
                // below can name both.
                string HeaderProyectName = objDmsGlobal.GetHeaderTableName(BookNameProyect);
                if (!String.IsNullOrEmpty(HeaderTableName))
                {
                    StringBuilder Sentencia = new StringBuilder();
                    // Selects the Nombre column of the project table P, not the group's Name.
                    Sentencia.Append(string.Format("SELECT P.{1} FROM {0} G ", HeaderTableName, "Nombre"));
                    Sentencia.Append(string.Format("INNER JOIN {0} P ON P.{1}= G.{2} ", HeaderProyectName, "IdGrupo", "NUM_DOC"));
                    // Placeholder {0} is NUM_DOC and {2} is Id, and {1} is not used; for Id 7 this
                    // reads WHERE G.NUM_DOC>0 AND P.NUM_DOC>0 AND G.NUM_DOC='7', which keeps only
                    // the projects of group 7.
                    Sentencia.Append(string.Format("WHERE  G.{0}>0 AND P.{0}>0 AND G.{0}='{2}' ", "NUM_DOC", "IdGrupo", Id));
                    
                    DataTable dtGrupos = LORVAVEX.PROCNASA.DataAccess.SqlHelper.ExecuteDatatable(Sentencia.ToString(), this.ConnectionString);
                    if (dtGrupos != null && dtGrupos.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtGrupos.Rows)
                        {
                            // One entry per joined project row, so no matching projects leaves the
                            // list empty rather than null.
                            nombresProyectos.Add(row["Nombre"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception whose message is the original one
                // prefixed with the method name.
                throw new Exception(String.Format("GetProyectName:{0}", ex.Message));
            }
            return nombresProyectos;
        }
        /// <summary>
        ///  Verifica si existe un registro en el libro GrupoExportExcel
        /// </summary>
        /// <param name="GrupoInfo"></param>
        /// <returns></returns>
        public bool ExistRegist(CLS_Grupo_Info GrupoInfo)
        {
            CLS_MAESTRA objDmsGlobal = new CLS_MAESTRA() { ConnectionString = this.ConnectionString };
            HeaderTableName = objDmsGlobal.GetHeaderTableName(BookName);
            StringBuilder Strb = new StringBuilder();
            if (!String.IsNullOrEmpty(HeaderTableName))
            {
                // Single quotes in Name and Process are doubled before being embedded in the
                // literal, so a name such as O'Neil becomes O''Neil. A null value formats as an
                // empty string, so the check then compares against ''.
                Strb.AppendFormat("IF EXISTS (Select * FROM {0} WHERE NUM_DOC > 0 and {1} ='{2}' AND {3} ='{4}')  ", HeaderTableName, "Name", GrupoInfo.Name?.Replace("'", "''"), "Process", GrupoInfo.Process?.Replace("'", "''"));
                Strb.Append("BEGIN ");
                Strb.AppendLine("SELECT 1");
                Strb.AppendLine("END");
                Strb.AppendLine("ELSE BEGIN");
                Strb.AppendLine("SELECT 0");
                Strb.AppendLine("END");
            }
            // The batch selects 1 or 0, which Convert.ToBoolean maps to true or false.
            return Convert.ToBoolean(SqlHelper.ExecuteScalar(Strb.ToString(), ConnectionString));
        }
        #endregion

        #region "Metodos Privados"
        /// <summary>
        /// Convierte un Datarow en un objeto 'CLS_Grupo_Info'.
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private CLS_Grupo_Info GetGrupo(DataRow Row)
        {
            CLS_Grupo_Info grupo = new CLS_Grupo_Info();
            // A null row yields a CLS_Grupo_Info holding default values rather than an exception.
            if (Row != null)
            {
                grupo.Id = Convert.ToInt32(Row["NUM_DOC"]);
                grupo.Name = Row["Name"].ToString();
                grupo.Descripcion = Row["Description"].ToString();
                grupo.Email = Row["Email"].ToString();
                grupo.StorageDirectory = Row["StorageDirectory"].ToString();
                // The source queries wrap IdTempleteEmail in isnull(...,0), which keeps DBNull
                // away from the integer conversion.
                grupo.IdTempleteEmail =Convert.ToInt32( Row["IdTempleteEmail"].ToString());
                // Convert.ToBoolean on a string accepts only True or False text, such as a bit
                // column renders; text like 0 or 1 would throw a FormatException.
                grupo.IsCompressfile = Convert.ToBoolean(Row["IsCompressfile"].ToString());
                grupo.Process = Row["Process"].ToString();
                return grupo;
            }
            else
            {
                return grupo;
            }
        }
        #endregion

        #region "Metodos Transaccionales"

        /// <summary>
        ///  Inserta un registro en el libro GrupoExportExcel
        /// </summary>
        /// <param name="GroupPagoInfo"></param>
        /// <returns></returns>
        public Int32 Insert(CLS_Grupo_Info GroupPagoInfo)
        {
            try
            {
                if (GroupPagoInfo != null)
                {
                    // Each field carries its book column name and a type tag; numeric and boolean
                    // values travel as their ToString text.
                    List<CLS_FieldValues> OFieldValues = new List<CLS_FieldValues>();
                    OFieldValues.Add(new CLS_FieldValues("Name", GroupPagoInfo.Name, ModEnums.FieldType.text));
                    OFieldValues.Add(new CLS_FieldValues("Description", GroupPagoInfo.Descripcion, ModEnums.FieldType.text));
                    OFieldValues.Add(new CLS_FieldValues("Email", GroupPagoInfo.Email, ModEnums.FieldType.text));
                    OFieldValues.Add(new CLS_FieldValues("StorageDirectory",GroupPagoInfo.StorageDirectory, ModEnums.FieldType.text));
                    OFieldValues.Add(new CLS_FieldValues("IdTempleteEmail", GroupPagoInfo.IdTempleteEmail.ToString(), ModEnums.FieldType.integer));
                    OFieldValues.Add(new CLS_FieldValues("IsCompressfile", GroupPagoInfo.IsCompressfile.ToString(), ModEnums.FieldType.Boolean));
                    OFieldValues.Add(new CLS_FieldValues("Process",GroupPagoInfo.Process, ModEnums.FieldType.text));
                    CLS_MAESTRA objDmsGlobal = new CLS_MAESTRA() { ConnectionString = this.ConnectionString };
                    HeaderTableName = objDmsGlobal.GetHeaderTableName(BookName);
                    if (!String.IsNullOrEmpty(HeaderTableName))
                    {
                        // The integer returned by InsertinBook is passed straight back to the
                        // caller.
                        return Functions.InsertinBook(BookName, OFieldValues, null,ConnectionString: this.ConnectionString);
                    }
                }
                // Reached when the argument is null or the table name is empty; nothing is written
                // in either case.
                return 0;
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Insert:{0}", ex.Message));
            }
        }

        /// <summary>
        ///  Actualiza un registro en el libro GrupoExportExcel
        /// </summary>
        /// <param name="GroupPagoInfo"></param>
        /// <returns></returns>
        public Int32 Update(CLS_Grupo_Info GroupPagoInfo)
        {
            try
            {
                if (GroupPagoInfo != null)
                {
                    List<CLS_FieldValues> OFieldValues = new List<CLS_FieldValues>();
                    OFieldValues.Add(new CLS_FieldValues("Name", GroupPagoInfo.Name, ModEnums.FieldType.text));
                    OFieldValues.Add(new CLS_FieldValues("Description", GroupPagoInfo.Descripcion, ModEnums.FieldType.text));
                    OFieldValues.Add(new CLS_FieldValues("Email", GroupPagoInfo.Email, ModEnums.FieldType.text));
                    OFieldValues.Add(new CLS_FieldValues("StorageDirectory", GroupPagoInfo.StorageDirectory, ModEnums.FieldType.text));
                    OFieldValues.Add(new CLS_FieldValues("IdTempleteEmail", GroupPagoInfo.IdTempleteEmail.ToString(), ModEnums.FieldType.integer));
                    OFieldValues.Add(new CLS_FieldValues("IsCompressfile", GroupPagoInfo.IsCompressfile.ToString(), ModEnums.FieldType.Boolean));
                    OFieldValues.Add(new CLS_FieldValues("Process", GroupPagoInfo.Process, ModEnums.FieldType.text));
                    CLS_MAESTRA objDmsGlobal = new CLS_MAESTRA() { ConnectionString = this.ConnectionString };
                    HeaderTableName = objDmsGlobal.GetHeaderTableName(BookName);
                    if (!String.IsNullOrEmpty(HeaderTableName))
                    {
                        // Same field list as Insert; the record to change is identified by
                        // GroupPagoInfo.Id.
                        return Functions.UpdateinBook(BookName, OFieldValues, null,GroupPagoInfo.Id,ConnectionString: this.ConnectionString);
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Update:{0}", ex.Message));
            }
        }
        /// <summary>
        ///  Elimina un registro del libro GrupoExportExcel
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public Int32 Delete(Int32 Id)
        {
            try
            {
                CLS_MAESTRA objDmsGlobal = new CLS_MAESTRA() { ConnectionString = this.ConnectionString };
                HeaderTableName = objDmsGlobal.GetHeaderTableName(BookName);
                if (!String.IsNullOrEmpty(HeaderTableName))
                {
                    // Unlike the reads, this statement has no NUM_DOC > 0 guard; the row is
                    // matched by NUM_DOC alone.
                    SqlHelper.ExecuteScalar(String.Format("Delete {0}  WHERE NUM_DOC = {1} ", HeaderTableName, Id), ConnectionString);
                }
                    // Returns 0 whether or not a row was removed, so the result cannot tell a
                    // deletion from a missing Id.
                    return 0;
                
            }
            catch (Exception ex)
            {
                // The error is rethrown with only its message, prefixed with Delete.
                throw new Exception(String.Format("Delete:{0}", ex.Message));
            }
        }
        #endregion
    }
}
