/*
 * Resolves and applies per-project database connection settings and lists the projects the current
 * user holds permits for. The two ChangeConfig99Connection overloads take a project id and look
 * the project up locally, falling back to the license service. They copy its settings into the
 * shared CONFIG object, then wait until its system database answers or end the process.
 * GetProjectsWithAuditaNET calls GetProjectsByInitials for the current user, then
 * GetEbookConnectionString for each row, keeping only reachable projects that have a gMaestraSAT
 * header table. Both lookup methods lazily load the shared CONFIG_CORP from MinetraCorp.sys when
 * its server is still blank.
 */
using LORVAVEX.MINETRA.CoreFoundation.Chk_Net.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.CHK_NET.EntityObjects;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.PROCNASA.DataAccess;
using static LORVAVEX.PROCNASA.GLOBAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Classes
{
    /// <summary>
    /// Contiene todos los métodos funcionales para la aplicación.
    /// </summary>
    public class CLS_Functions
    {

        /// <summary>
        /// Wraps a single id in the "[ProjectId=n]" form that the list overload parses, so 42
        /// becomes "[ProjectId=42]".
        /// </summary>
        public static void ChangeConfig99Connection(int ProjectId)
        {
            List<string> paramList = new List<string>();
            paramList.Add(string.Format("[ProjectId={0}]", ProjectId));
            CLS_Functions.ChangeConfig99Connection(paramList);
        }

        /// <summary>
        /// Only the first entry containing "[ProjectId=" is used. A null or empty list, or one
        /// without that marker, leaves CONFIG untouched. Exceptions are written to the console and
        /// not rethrown.
        /// </summary>
        public static void ChangeConfig99Connection(List<string> paramList)
        {

            try
            {
                if (paramList != null && paramList.Count > 0)
                {
                    // Intenta Obtener ProjectId del parámetro [ProjectId=111]
                    string strProjectId = paramList.Find(x => x.Contains("[ProjectId="));
                    // The first run of digits is taken, so "[ProjectId=111]" yields "111". With no
                    // digits the value is empty and Convert.ToInt32 throws a FormatException,
                    // which lands in the catch below.
                    if (!string.IsNullOrEmpty(strProjectId))
                    {
                        // ok obtiene valor
                        string strNumberOnly = Regex.Match(strProjectId, @"\d+").Value;

                        // Primero obtiene la información del proyecto
                        CLS_Project project = new CLS_Project();
                        // The local system lookup comes first, and the remote service is consulted
                        // only when it returns null.
                        CLS_ProjectInfo projectInfo = project.GetProjectFromSys(Convert.ToInt32(strNumberOnly));

                        // Obtiene proyecto del servicio remoto
                        CLS_LicenseServiceProxy serviceProvider = new CLS_LicenseServiceProxy();
                        // Called before the remote fallback whether or not the local lookup
                        // succeeded.
                        serviceProvider.LicenseServiceActive();
                        if (projectInfo == null)
                            projectInfo = serviceProvider.GetProject(Convert.ToInt32(strNumberOnly));


                        // Obtiene la cadena de conexión del proyecto
                        string DbPath = string.Empty;

                        // The project needs a positive Id. Otherwise CONFIG keeps its previous
                        // values, and the check below tests whatever SystemConnectionString was
                        // already set.
                        if (projectInfo != null && projectInfo.Id > 0)
                        {
                            // Actualiza las variables a partir de projectInfo
                            CONFIG.ProjectName = projectInfo.ConfigurationName;
                            CONFIG.LicenseSerial = projectInfo.LicenseSerial;
                            CONFIG.LicenseObjectId = projectInfo.LicenseObjectId;
                            CONFIG.ProjectCode = projectInfo.Id.ToString();
                            // Three separate connection strings are built from the Ebook, Estuder
                            // and Password fields of the project.
                            CONFIG.SystemConnectionString = SqlHelper.BuildSQLConnectionString(projectInfo.EbookServer, projectInfo.EbookUser, projectInfo.EbookPassword, projectInfo.EbookDatabase);
                            CONFIG.EstuderConnectionString = SqlHelper.BuildSQLConnectionString(projectInfo.EstuderServer, projectInfo.EstuderUser, projectInfo.EstuderPassword, projectInfo.EstuderDatabase);
                            CONFIG.PassConnectionString = SqlHelper.BuildSQLConnectionString(projectInfo.PasswordServer, projectInfo.PasswordUser, projectInfo.PasswordPassword, projectInfo.PasswordDatabase);
                            // Actualiza Variables Heredadas
                            CONFIG.CONN_STRING_SIST = CONFIG.EstuderConnectionString;
                            // The legacy fields mirror the new ones: CONN_STRING_SIST takes the
                            // Estuder string, CONN_STRING_PASS the Password string and
                            // CONN_STRING_BOOK the Ebook (system) string.
                            CONFIG.CONN_STRING_PASS = CONFIG.PassConnectionString;
                            CONFIG.CONN_STRING_BOOK = CONFIG.SystemConnectionString;

                        }

                        // Verifica que exista conexión a la base de datos.
                        int iTry = 0;

                        // Makes at most three checks, with a two-second pause after each failure.
                        // When all three fail, iTry ends at 3 after about six seconds and no
                        // fourth check is made.
                        while (iTry < 3 && !SqlHelper.VerifyDatabaseConnection(CONFIG.SystemConnectionString))
                        {
                            Thread.Sleep(2000);
                            iTry = iTry + 1;
                        }

                        // iTry below 3 means one of the checks succeeded. Otherwise the user is
                        // told and the whole process ends with exit code 0.
                        if (!(iTry < 3))
                        {
                            MessageBox.Show(string.Format("No fue posible contectarse al proyecto especificado: {0}", strNumberOnly));
                            Environment.Exit(0);
                        }
                    }

                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }

        }
        /// <summary>
        /// Obtiene los proyectos para los que el usuario actual tiene algún permiso, en los que el proyecto tiene habilitado AuditaNET
        /// </summary>
        /// <remarks>
        /// Como añadidura agrega una columna para la cadena de conexión de cada proyecto
        /// </remarks>
        public static DataTable GetProjectsWithAuditaNET()
        {
            try
            {
                // One instance is reused for every row, and its ConnectionString is reassigned per
                // project before querying.
                CLS_MAESTRA classForCnnString = new CLS_MAESTRA();

                DataTable dtProjects = GetProjectsByInitials(gUsuario.Iniciales);
               
                dtProjects.Columns.Add(new DataColumn("EbookConnection", typeof(string)));

                if (dtProjects == null || dtProjects.Rows.Count < 1)
                    throw new Exception("No se obtuvieron los registros de GalnoLor");

                // Walks the rows from last to first so that RemoveAt(i) only shifts rows already
                // visited. With three rows, removing index 2 leaves 0 and 1 still to process.
                for(int i = (dtProjects.Rows.Count - 1); i>=0;i--)
                {
                    int ProjectId = Convert.ToInt32(dtProjects.Rows[i]["PROJECTID"]);
                    string cadenaConexion = GetEbookConnectionString(
                        ProjectId, string.Empty);

                    // Unreachable projects are dropped before any table lookup is attempted.
                    if (!SqlHelper.VerifyDatabaseConnection(cadenaConexion))
                    {
                        dtProjects.Rows.RemoveAt(i);
                        continue;
                    }

                    classForCnnString.ConnectionString = cadenaConexion;
                    // A project stays only if its Ebook database returns a non-blank header table
                    // name for "gMaestraSAT".
                    if (string.IsNullOrWhiteSpace(classForCnnString.GetHeaderTableName("gMaestraSAT")))
                    {
                        // Si regresa null o vacio elimina el registro y continua
                        dtProjects.Rows.RemoveAt(i);
                        
                        continue;
                    }
                    // Surviving rows keep their connection string, so callers can open the project
                    // database without rebuilding it.
                    dtProjects.Rows[i]["EbookConnection"] = cadenaConexion;

                }

                return dtProjects;
            }
            catch (Exception ex)
            {
                // The original exception is not attached as an inner exception; only its message
                // survives behind the method-name prefix.
                throw new Exception("GetProjectsWithAuditaNET: " + ex.Message);
            }
        }


        /// <summary>
        /// Obtiene la lista de proyectos para un usuario dado
        /// </summary>
        /// <remarks>
        ///  DbPath: se obtiene de las configuraciones que ya existen en la clase con un directorio por defecto.
        /// </remarks>
        public static DataTable GetProjectsByInitials(string userInitials)
        {
            try
            {
                // Alista la configuración inicial
                if (string.IsNullOrWhiteSpace(CONFIG_CORP.DbMinetraServer))
                {
                    // Directorio donde esta el archivo de configuración
                    string DbPath = AppDomain.CurrentDomain.BaseDirectory;
                    string minetraCorpFile = Path.Combine(DbPath, "MinetraCorp.sys");
                    // The config file must sit in the application base directory. If it is absent,
                    // the bare exception surfaces as "GetProjectsWithModuleByUser: " followed by
                    // the default message.
                    if (!File.Exists(minetraCorpFile))
                        throw new Exception();

                    // Obtiene la cadena de conecxón de los archivos de configuración.
                    CONFIG_CORP = new CLS_ConfigCorp("MinetraCorp", DbPath);
                    // Read fills the shared CONFIG_CORP, so later calls skip this block while
                    // DbMinetraServer stays non-blank.
                    CONFIG_CORP.Read();
                }

                // Single quotes are doubled because the initials are spliced into an N'...'
                // literal, and null becomes an empty name.
                string safeInitials = (userInitials ?? string.Empty).Replace("'", "''");

                StringBuilder strProject = new StringBuilder();
                strProject.AppendLine(@"DECLARE @USUARIO NVARCHAR(50); SET @USUARIO=N'" + safeInitials + "';");
                // Projects come from the user's direct permits and from the permits of the user's
                // groups.
                strProject.AppendLine(@"SELECT PROJECTKEY AS PROJECTID INTO #UP FROM DBPROJECTPERMIT WHERE INICIALES=@USUARIO AND PERMIT=1");
                strProject.AppendLine(@"SELECT GROUP_NAME INTO #USERGROUPS FROM DBREL_GROUP_USER WHERE INICPW=@USUARIO");
                strProject.AppendLine(@"SELECT PROJECT_CODE AS PROJECTID INTO #GP FROM DBPROJECT_PERMIT_GROUPS INNER JOIN #USERGROUPS ON PERMIT=1 AND GROUP_CODE=GROUP_NAME");
                // UNION merges both sources and removes duplicate ids, so a project granted both
                // ways appears once.
                strProject.AppendLine(@"SELECT PROJECTID INTO #P FROM #UP UNION SELECT PROJECTID FROM #GP");
                // Permit keys are matched against PROJECTKEY, with COLLATE DATABASE_DEFAULT on the
                // temp-table side. The returned PROJECTID, however, is DBPROJECTS.PROJECTID, the
                // value GetEbookConnectionString filters on.
                strProject.AppendLine(@"SELECT DBPROJECTS.PROJECTNAME, DBPROJECTS.PROJECTID  INTO #PROJECTS FROM #P INNER JOIN DBPROJECTS ON #P.PROJECTID COLLATE DATABASE_DEFAULT=DBPROJECTS.PROJECTKEY");
                strProject.AppendLine(@"SELECT * FROM #PROJECTS");
                // The temp tables are dropped in the same batch after the SELECT has returned its
                // rows.
                strProject.AppendLine(@"DROP TABLE #UP");
                strProject.AppendLine(@"DROP TABLE #USERGROUPS");
                strProject.AppendLine(@"DROP TABLE #GP");
                strProject.AppendLine(@"DROP TABLE #P");
                strProject.AppendLine(@"DROP TABLE #PROJECTS");

                return SqlHelper.ExecuteDatatable(strProject.ToString(), CONFIG_CORP.DbMinetraConnectionString, 999);
            }
            catch (Exception exc)
            {
                throw new Exception("GetProjectsWithModuleByUser: " + exc.Message);
            }
        }


        /// <summary>
        /// Obtiene la cadena de conexión de un proyecto
        /// </summary>
        public static string GetEbookConnectionString(int projectID, string ExecutionPth = "")
        {
            try
            {
                // An empty or blank path falls back to the application base directory, which is
                // where the config file is then looked for.
                if (string.IsNullOrWhiteSpace(ExecutionPth))
                    ExecutionPth = AppDomain.CurrentDomain.BaseDirectory;

                // Alista la configuración inicial
                if (string.IsNullOrWhiteSpace(CONFIG_CORP.DbMinetraServer))
                {
                    // Directorio donde esta el archivo de configuración
                    string DbPath = ExecutionPth;
                    string minetraCorpFile = Path.Combine(DbPath, "MinetraCorp.sys");
                    if (!File.Exists(minetraCorpFile))
                        throw new Exception();

                    // Obtiene la cadena de conecxón de los archivos de configuración.
                    CONFIG_CORP = new CLS_ConfigCorp("MinetraCorp", DbPath);
                    CONFIG_CORP.Read();
                }

                string strQuery = string.Format(@"SELECT * FROM DBPROJECTS WHERE PROJECTID={0}", projectID);
                DataTable dtProject = SqlHelper.ExecuteDatatable(strQuery, CONFIG_CORP.DbMinetraConnectionString, 999);

                // Only the first matching row is used, and GetEntityObjectDecrypt decrypts its
                // credentials before the Ebook connection string is built. When no row matches, an
                // empty string is returned instead of an exception.
                if (dtProject != null && dtProject.Rows.Count > 0)
                {
                    CLS_ProjectInfo iproject = new CLS_Project().GetEntityObjectDecrypt(dtProject.Rows[0]);
                    return SqlHelper.BuildSQLConnectionString(iproject.EbookServer, iproject.EbookUser, iproject.EbookPassword, iproject.EbookDatabase);
                }
                else return string.Empty;

            }
            catch (Exception ex)
            {
                // The wrapped message embeds the full ToString text of the inner exception,
                // including its type and stack trace.
                throw new Exception(string.Format("getProject: {0}", ex));
            }
        }


        /// <summary>
        /// All other members are static, so instances carry no state.
        /// </summary>
        public CLS_Functions()
        {
        }
    }
}
