/*
 * Runs one command-line style option per call and reports the outcome as a
 * CLS_ServerZeroClient.Response. ExecuteOption splits the argument string, and Login then loads
 * the shared GLOBAL.CONFIG, tests the database, checks the user and separates the option key from
 * the remaining parameters. Before each handler runs, VerifySelectProject can repoint the global
 * connection strings at a project named by a "[ProjectId=n]" token. The handler then runs either
 * an Excel export or one of the special reports. State lives in the static GLOBAL.CONFIG and in
 * this instance's OptionKey, ParameterList and ResponseSZ, so Login must run before any handler.
 * Failures come back as a pipe-delimited string parsed by GetResponseFromString, and some steps
 * also append to daily text logs through LOGFile.
 */
using JaldeTec.BusinessLayer;
using JaldeTec.BusinessLayer.ReportesEspeciales;
using JaldeTec.EntityObjects;
using JaldeTec.EntityObjects.ReportesEspeciales;

using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA.Classes;

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

#region "Libs MINETRA"
using LORVAVEX.MINETRA.CoreFoundation.Chk_Net.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.MinetraLicenseService;
using LORVAVEX.MINETRA.CoreFoundation.CHK_NET.EntityObjects;
#endregion

namespace JaldeTec.Classes
{
    public class CLS_Execute
    {
        private static string MessageProgress;
        public static string ErrorMessage;
        /// <summary>
        /// Handed to each CLS_Utilerias that the report helpers create, so their progress and the
        /// start messages sent here all go through this one FeedBack instance.
        /// </summary>
        private LORVAVEX.PROCNASA.BusinessLayer.CLS_AssemblyManager.FeedBack AssemblyFeedBack = new LORVAVEX.PROCNASA.BusinessLayer.CLS_AssemblyManager.FeedBack();
        /// <summary>
        /// The value ExecuteOption returns, kept for the life of the instance. The report branches
        /// only set Description and OK, so Data keeps whatever it held. The export branch and the
        /// error path replace the whole object through GetResponseFromString.
        /// </summary>
        private LORVAVEX.PROCNASA.BusinessLayer.CLS_ServerZeroClient.Response ResponseSZ = new LORVAVEX.PROCNASA.BusinessLayer.CLS_ServerZeroClient.Response();

        /// <summary>
        /// Written as the first pipe-delimited field of every response string built here, so it
        /// ends up in Campo1 of the response XML.
        /// </summary>
        private string IDbitacora = "1";
        /// <summary>
        /// Set by Login from the third space-separated token. The switch in ExecuteOption matches
        /// it exactly, case included.
        /// </summary>
        public string OptionKey { get; set; }
        /// <summary>
        /// Holds the tokens after the option key, in order. Login only replaces it when at least
        /// one such token exists. Otherwise it keeps its previous value, which is null on a fresh
        /// instance, and the handlers treat null as missing arguments.
        /// </summary>
        public List<string> ParameterList { get; set; }

        public string CurrentDirectory;
        /// <summary>
        /// Set by ExecuteOption before Login runs. The Excel export builds its TempExcel folder
        /// under this path.
        /// </summary>
        private string ExecutionPath { get; set; }
        private string PathCorp = string.Empty;

        public CLS_Execute()
        {

        }

        /// <summary>
        /// Parses the token array and prepares the global state. Token layout: 0 user, 1 password,
        /// 2 option key, 3 onward parameters. It returns an empty string on success or the message
        /// of the first failed check, and turns any exception into its message, so callers test for
        /// empty instead of catching.
        /// </summary>
        public string Login(string[] Parameters, string Path)
        {
            try
            {
                this.PathCorp = Path;
                // The configuration is loaded at most once per process. If GLOBAL.CONFIG already
                // exists with a system connection string, for example after VerifySelectProject in
                // an earlier call, it is reused as is.
                if (GLOBAL.CONFIG == null || string.IsNullOrEmpty(GLOBAL.CONFIG.SystemConnectionString))
                {
                    // CLS_Config99 is built with the fixed name "Lorvavex" and the path given to
                    // Login, then Read fills it. CLAVE_SISTEMA gets a fixed key here that
                    // VerifySelectProject later overwrites.
                    GLOBAL.CONFIG = new CLS_Config99("Lorvavex", Path);
                    GLOBAL.CONFIG.Read();

                    // The three CONN_STRING fields are mapped crosswise: SIST takes the Estuder
                    // string, PASS the Pass string and BOOK the System string. VerifySelectProject
                    // repeats the same mapping.
                    GLOBAL.CONFIG.CONN_STRING_SIST = GLOBAL.CONFIG.EstuderConnectionString;
                    GLOBAL.CONFIG.CONN_STRING_PASS = GLOBAL.CONFIG.PassConnectionString;
                    GLOBAL.CONFIG.CONN_STRING_BOOK = GLOBAL.CONFIG.SystemConnectionString;
                    GLOBAL.CONFIG.CLAVE_SISTEMA = "BlackListsNET";
                }

                // The database test comes before the user lookup because CLS_USUARIO reads through
                // the connection configured above.
                if (!SqlHelper.VerifyDatabaseConnection(GLOBAL.CONFIG.SystemConnectionString))
                {
                    return string.Format("No fue posible conectarse con los datos de conexion: {0}", GLOBAL.CONFIG.ProjectName);
                }

                // With fewer than two tokens there is no password to check. GLOBAL.gUsuario is
                // loaded only after ExistUsuario_ accepts the pair.
                if (Parameters.Length > 1)
                {
                    if (CLS_USUARIO.ExistUsuario_(Parameters[0], Parameters[1]))
                        GLOBAL.gUsuario = CLS_USUARIO.GetUsuaurioByLogin_(Parameters[0]);
                    else
                    {
                        return "El usuario especificado no existe, favor de verificar los datos.";
                    }

                }
                else
                {
                    return "No se establecieron los datos de usuario";
                }

                // The option key is required; extra parameters are not. For "u p GRRP A B",
                // OptionKey becomes "GRRP" and ParameterList becomes ["A", "B"].
                if (Parameters.Length > 2)
                {
                    OptionKey = Parameters[2];
                    if (Parameters.Length > 3)
                    {
                        ParameterList = new List<string>();
                        for (int i = 3; i < Parameters.Length; i++)
                        {
                            ParameterList.Add(Parameters[i]);
                        }
                    }
                }
                else
                {
                    return "No se ha especificado la opción a ejecutar";
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Entry point. args is one space-separated string, and Id is only used by the Excel export
        /// to connect. Every failure, including bad credentials and unknown options, is caught and
        /// returned as a Response with OK false rather than thrown.
        /// </summary>
        public object ExecuteOption(string Id, string args, string path)
        {
            try
            {
                // Splitting on a single space keeps empty entries, so a doubled space shifts every
                // later position. For example, "u  p" gives ["u", "", "p"], and the password
                // becomes empty.
                string[] parameters = args.Split(' ');
                string className = string.Empty;

                this.ExecutionPath = path;

                // Login must run first. It sets the OptionKey and ParameterList the switch reads,
                // and loads the GLOBAL.CONFIG that VerifySelectProject and the handlers use.
                string logMsg = Login(parameters, path);
                if (!string.IsNullOrEmpty(logMsg))
                    throw new Exception(logMsg);

                switch (OptionKey)
                {
                    #region "OPERACIÓN PARA CHECADO DE N-COLUMN SECUENTIAL PROFESIONAL"
                    // This case always throws, so the catch below returns a failed response
                    // carrying this message.
                    case "CHK":
                        throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");

                    #endregion

                    #region "OPERACIÓN PARA EXPORTAR A EXCEL CON NASACORE"
                    case "ANCT":
                        // The ANCT handler writes ResponseSZ itself on success and throws on
                        // failure, unlike the report handlers below, which return an error string.
                        this.VerifySelectProject(ParameterList);

                        PerformExportExcel(Id);
                        break;
                    #endregion

                    case "GRRE":
                        // VerifySelectProject runs before each handler so that
                        // SystemConnectionString points at the project named by a [ProjectId=n]
                        // parameter, if one is given. Without that token, the connection set up by
                        // Login stays in use.
                        this.VerifySelectProject(ParameterList);

                        // The Quavaria helpers never throw; they return an empty string on success
                        // or a prefixed error message. That text ends up in Description and OK is
                        // false.
                        string mRes = PerformQuavariaRepo();
                        if (string.IsNullOrEmpty(mRes))
                        {
                            ResponseSZ.Description = "Proceso terminado.";
                            ResponseSZ.OK = true;
                        }
                        else
                        {
                            ResponseSZ.Description = mRes;
                            ResponseSZ.OK = false;
                        }
                        break;
                    // GRRP, GRRP2, GRRP3 and GRRPE follow the same pattern as GRRE: empty result
                    // text means success, and any other text becomes the failed Description.
                    case "GRRP":
                        this.VerifySelectProject(ParameterList);

                        string mResP = PerformQuavariaRepoPago();
                        if (string.IsNullOrEmpty(mResP))
                        {
                            ResponseSZ.Description = "Proceso terminado.";
                            ResponseSZ.OK = true;
                        }
                        else
                        {
                            ResponseSZ.Description = mResP;
                            ResponseSZ.OK = false;
                        }
                        break;
                    case "GRRP2":
                        this.VerifySelectProject(ParameterList);

                        string mResP2 = PerformQuavariaRepoPago2();
                        if (string.IsNullOrEmpty(mResP2))
                        {
                            ResponseSZ.Description = "Proceso terminado.";
                            ResponseSZ.OK = true;
                        }
                        else
                        {
                            ResponseSZ.Description = mResP2;
                            ResponseSZ.OK = false;
                        }
                        break;
                    case "GRRP3":
                        this.VerifySelectProject(ParameterList);

                        string mResP3 = PerformQuavariaRepoPago3();
                        if (string.IsNullOrEmpty(mResP3))
                        {
                            ResponseSZ.Description = "Proceso terminado.";
                            ResponseSZ.OK = true;
                        }
                        else
                        {
                            ResponseSZ.Description = mResP3;
                            ResponseSZ.OK = false;
                        }
                        break;
                    case "GRRPE":
                        this.VerifySelectProject(ParameterList);

                        string mResPE = PerformQuavariaRepoPago4();
                        if (string.IsNullOrEmpty(mResPE))
                        {
                            ResponseSZ.Description = "Proceso terminado.";
                            ResponseSZ.OK = true;
                        }
                        else
                        {
                            ResponseSZ.Description = mResPE;
                            ResponseSZ.OK = false;
                        }
                        break;
                    default:
                        // Unknown options throw here and are reported through the catch, the same
                        // way as the CHK case.
                        throw new Exception(string.Format("La opción especificada [{0}] no existe", OptionKey));
                }

                return ResponseSZ;
            }
            catch (Exception ex)
            {
                // Worked example: for the message "X", the formatted text is "1|False|X|||||||".
                // It splits into exactly ten fields, so GetResponseFromString fills OK false,
                // Description "X" and Data. A message containing a pipe splits further, and
                // Description keeps only the text before that pipe.
                ResponseSZ = GetResponseFromString(string.Format("{0}|{1}|{2}|||||||", IDbitacora, false, ex.Message));
                return ResponseSZ;
            }
        }

        /// <summary>
        /// Parses a pipe-delimited string into a Response. Field 1 sets OK (true only for "true"
        /// after trimming, in any case), and field 2 sets Description. The first ten fields become
        /// one row of a ten-column table, serialized into Data as XML. With fewer than ten fields,
        /// an unpopulated Response is returned.
        /// </summary>
        private CLS_ServerZeroClient.Response GetResponseFromString(string _result)
        {
            CLS_ServerZeroClient.Response _Response = new CLS_ServerZeroClient.Response();
            try
            {
                string[] _arrResult = _result.Split('|');
                if (_arrResult.Length >= 10)
                {
                    _Response.OK = (_arrResult[1].Trim().ToLower() == "true");
                    _Response.Description = _arrResult[2];

                    DataTable _TableData = new DataTable("Response");
                    // Columns are named Campo1 to Campo10, so input field i lands in Campo(i+1).
                    // Fields past the tenth are dropped.
                    for (int i = 1; i <= 10; i++)
                    {
                        _TableData.Columns.Add(string.Format("Campo{0}", i.ToString()), typeof(String));
                    }

                    DataRow _row = _TableData.NewRow();
                    for (int i = 0; i < 10; i++)
                    {
                        _row[i] = _arrResult[i];
                    }
                    _TableData.Rows.Add(_row);

                    DataSet _DataSet = new DataSet("Result");
                    _DataSet.Tables.Add(_TableData);

                    // GetXml wraps the row in a "Result" root with one "Response" element per row.
                    _Response.Data = _DataSet.GetXml();
                }

                return _Response;
            }
            catch (Exception ex)
            {
                // Rethrows with only the message text; the original exception type is not kept.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Int overload. It performs the same project switch as the list overload below, but every
        /// failure throws instead of ending the process. Ids of zero or less leave the
        /// configuration untouched.
        /// </summary>
        private void VerifySelectProject(int idProject)
        {
            if (Convert.ToInt32(idProject) > 0)
            {
                // The local project list is consulted first. The license service is called only
                // when that list has no entry for the id.
                var _Project = new CLS_Project().GetProjectFromSys(Convert.ToInt32(idProject));
                if (_Project == null)
                {
                    using (var _Server = new LORVAVEX.MINETRA.CoreFoundation.MinetraLicenseService.Service())
                    {
                        _Server.AuthSoapHdValue = new LORVAVEX.MINETRA.CoreFoundation.MinetraLicenseService.AuthSoapHd();
                        // The SOAP header credentials are the constants passed through
                        // CLS_Encryption.AES256_Decrypt and then CLS_Encryption.Encrypt.
                        _Server.AuthSoapHdValue.UserName = CLS_Encryption.Encrypt(CLS_Encryption.AES256_Decrypt("ENCRYPTED_SERVICE_USERNAME"));
                        _Server.AuthSoapHdValue.Password = CLS_Encryption.Encrypt(CLS_Encryption.AES256_Decrypt("ENCRYPTED_SERVICE_PASSWORD"));

                        var _CurrentProject = _Server.GetProject(Convert.ToInt32(idProject));
                        if (_CurrentProject == null)
                        {
                            throw new Exception(string.Format("No fue posible encontrar al proyecto [{0}] especificado en el Projects.sys", idProject));
                        }
                        else
                        {
                            // Builds a local project record from the service reply. IdSerial is
                            // forced to 0 and LicenseSerial to empty, so a project found only
                            // through the service ends with LicenseCode "0".
                            _Project = new LORVAVEX.MINETRA.CoreFoundation.CHK_NET.EntityObjects.CLS_ProjectInfo();
                            _Project.EstuderDatabase = _CurrentProject.EstuderDatabsase;
                            _Project.PasswordDatabase = _CurrentProject.PasswordDatabase;
                            _Project.EbookDatabase = _CurrentProject.EbookDatabase;
                            _Project.PasswordPassword = _CurrentProject.PasswordPassword;
                            _Project.ConfigurationName = _CurrentProject.ConfigurationName;
                            _Project.PasswordServer = _CurrentProject.PasswordServer;
                            _Project.PasswordUser = _CurrentProject.PasswordUser;
                            _Project.IdSerial = 0;
                            _Project.Id = _CurrentProject.Id;
                            _Project.LicenseObjectId = _CurrentProject.LicenseObjectId;
                            _Project.LicenseSerial = string.Empty;
                        }
                    }
                }

                // Copies the project into the shared GLOBAL.CONFIG. All later database work in the
                // process then uses this project until another switch.
                GLOBAL.CONFIG.DbEstuder = _Project.EstuderDatabase;
                GLOBAL.CONFIG.DbPass = _Project.PasswordDatabase;
                GLOBAL.CONFIG.DbSystem = _Project.EbookDatabase;
                GLOBAL.CONFIG.Password = _Project.PasswordPassword;
                GLOBAL.CONFIG.ProjectName = _Project.ConfigurationName;
                GLOBAL.CONFIG.Server = _Project.PasswordServer;
                GLOBAL.CONFIG.Username = _Project.PasswordUser;
                GLOBAL.CONFIG.LicenseCode = _Project.IdSerial.ToString();
                GLOBAL.CONFIG.ProjectCode = _Project.Id.ToString();
                GLOBAL.CONFIG.LicenseObjectId = _Project.LicenseObjectId;
                GLOBAL.CONFIG.LicenseSerial = _Project.LicenseSerial;
                // A non-empty user selects SQL authentication strings; otherwise Windows
                // integrated security is used. For example, an empty user with server "S" and
                // system database "D" gives "Persist Security Info=False; Integrated
                // Security=True; Initial Catalog=D; Server=S".
                if (!string.IsNullOrEmpty(GLOBAL.CONFIG.Username))
                {
                    GLOBAL.CONFIG.SystemConnectionString = string.Format("server={0};uid={1};pwd={2};database={3}", GLOBAL.CONFIG.Server.ToString().Trim(), GLOBAL.CONFIG.Username.ToString().Trim(), GLOBAL.CONFIG.Password.ToString().Trim(), GLOBAL.CONFIG.DbSystem.ToString().Trim());
                    GLOBAL.CONFIG.PassConnectionString = string.Format("server={0};uid={1};pwd={2};database={3}", GLOBAL.CONFIG.Server.ToString().Trim(), GLOBAL.CONFIG.Username.ToString().Trim(), GLOBAL.CONFIG.Password.ToString().Trim(), GLOBAL.CONFIG.DbPass.ToString().Trim());
                    GLOBAL.CONFIG.EstuderConnectionString = string.Format("server={0};uid={1};pwd={2};database={3}", GLOBAL.CONFIG.Server.ToString().Trim(), GLOBAL.CONFIG.Username.ToString().Trim(), GLOBAL.CONFIG.Password.ToString().Trim(), GLOBAL.CONFIG.DbEstuder.ToString().Trim());
                }
                else
                {
                    GLOBAL.CONFIG.SystemConnectionString = string.Format("Persist Security Info=False; Integrated Security=True; Initial Catalog={0}; Server={1}", GLOBAL.CONFIG.DbSystem.ToString().Trim(), GLOBAL.CONFIG.Server.ToString().Trim());
                    GLOBAL.CONFIG.PassConnectionString = string.Format("Persist Security Info=False; Integrated Security=True; Initial Catalog={0}; Server={1}", GLOBAL.CONFIG.DbPass.ToString().Trim(), GLOBAL.CONFIG.Server.ToString().Trim());
                    GLOBAL.CONFIG.EstuderConnectionString = string.Format("Persist Security Info=False; Integrated Security=True; Initial Catalog={0}; Server={1}", GLOBAL.CONFIG.DbEstuder.ToString().Trim(), GLOBAL.CONFIG.Server.ToString().Trim());
                }

                GLOBAL.CONFIG.CONN_STRING_SIST = GLOBAL.CONFIG.EstuderConnectionString;
                GLOBAL.CONFIG.CONN_STRING_PASS = GLOBAL.CONFIG.PassConnectionString;
                GLOBAL.CONFIG.CONN_STRING_BOOK = GLOBAL.CONFIG.SystemConnectionString;
                GLOBAL.CONFIG.CLAVE_SISTEMA = "AuditaNET";

                // Only the system connection is tested here; the Pass and Estuder strings are not
                // checked.
                if (!SqlHelper.VerifyDatabaseConnection(GLOBAL.CONFIG.SystemConnectionString))
                {
                    throw new Exception(string.Format("No fue posible contectarse al proyecto especificado: {0}", idProject));
                }
            }
        }

        /// <summary>
        /// List overload, used by ExecuteOption. The first parameter containing "[ProjectId="
        /// selects the project. It may sit at any position, but it still counts toward the argument
        /// counts the handlers check. With no such parameter, or a null or empty list, the
        /// configuration stays as Login set it.
        /// </summary>
        private void VerifySelectProject(List<string> paramList)
        {
            if (paramList != null && paramList.Count > 0)
            {
                string _ProjectParam = paramList.Find(x => x.Contains("[ProjectId="));
                if (!string.IsNullOrEmpty(_ProjectParam))
                {
                    // Takes the first run of digits: "[ProjectId=000123]" gives "000123", which
                    // converts to 123. A token with no digits yields an empty string, and
                    // Convert.ToInt32 throws a FormatException that ExecuteOption reports as a
                    // failed response.
                    string strProjId = Regex.Match(_ProjectParam, "\\d+").Value;
                    var _Project = new CLS_Project().GetProjectFromSys(Convert.ToInt32(strProjId));
                    if (_Project == null)
                    {
                        using (var _Server = new LORVAVEX.MINETRA.CoreFoundation.MinetraLicenseService.Service())
                        {
                            _Server.AuthSoapHdValue = new LORVAVEX.MINETRA.CoreFoundation.MinetraLicenseService.AuthSoapHd();
                            _Server.AuthSoapHdValue.UserName = CLS_Encryption.Encrypt(CLS_Encryption.AES256_Decrypt("ENCRYPTED_SERVICE_USERNAME"));
                            _Server.AuthSoapHdValue.Password = CLS_Encryption.Encrypt(CLS_Encryption.AES256_Decrypt("ENCRYPTED_SERVICE_PASSWORD"));

                            var _CurrentProject = _Server.GetProject(Convert.ToInt32(strProjId));
                            if (_CurrentProject == null)
                            {
                                // Unlike the int overload, a missing project shows a message box
                                // and ends the whole process with exit code 0. ExecuteOption never
                                // returns a response in this case, and the return after Exit is
                                // not reached.
                                System.Windows.Forms.MessageBox.Show(string.Format("No fue posible encontrar al proyecto [{0}] especificado en el Projects.sys", strProjId));
                                Environment.Exit(0);
                                return;
                            }
                            else
                            {
                                _Project = new LORVAVEX.MINETRA.CoreFoundation.CHK_NET.EntityObjects.CLS_ProjectInfo();
                                _Project.EstuderDatabase = _CurrentProject.EstuderDatabsase;
                                _Project.PasswordDatabase = _CurrentProject.PasswordDatabase;
                                _Project.EbookDatabase = _CurrentProject.EbookDatabase;
                                _Project.PasswordPassword = _CurrentProject.PasswordPassword;
                                _Project.ConfigurationName = _CurrentProject.ConfigurationName;
                                _Project.PasswordServer = _CurrentProject.PasswordServer;
                                _Project.PasswordUser = _CurrentProject.PasswordUser;
                                _Project.IdSerial = 0;
                                _Project.Id = _CurrentProject.Id;
                                _Project.LicenseObjectId = _CurrentProject.LicenseObjectId;
                                _Project.LicenseSerial = string.Empty;
                            }
                        }
                    }

                    // From here on the steps match the int overload: copy the project into
                    // GLOBAL.CONFIG, rebuild the three connection strings, remap the CONN_STRING
                    // fields and test the system connection.
                    GLOBAL.CONFIG.DbEstuder = _Project.EstuderDatabase;
                    GLOBAL.CONFIG.DbPass = _Project.PasswordDatabase;
                    GLOBAL.CONFIG.DbSystem = _Project.EbookDatabase;
                    GLOBAL.CONFIG.Password = _Project.PasswordPassword;
                    GLOBAL.CONFIG.ProjectName = _Project.ConfigurationName;
                    GLOBAL.CONFIG.Server = _Project.PasswordServer;
                    GLOBAL.CONFIG.Username = _Project.PasswordUser;
                    GLOBAL.CONFIG.LicenseCode = _Project.IdSerial.ToString();
                    GLOBAL.CONFIG.ProjectCode = _Project.Id.ToString();
                    GLOBAL.CONFIG.LicenseObjectId = _Project.LicenseObjectId;
                    GLOBAL.CONFIG.LicenseSerial = _Project.LicenseSerial;
                    if (!string.IsNullOrEmpty(GLOBAL.CONFIG.Username))
                    {
                        GLOBAL.CONFIG.SystemConnectionString = string.Format("server={0};uid={1};pwd={2};database={3}", GLOBAL.CONFIG.Server.ToString().Trim(), GLOBAL.CONFIG.Username.ToString().Trim(), GLOBAL.CONFIG.Password.ToString().Trim(), GLOBAL.CONFIG.DbSystem.ToString().Trim());
                        GLOBAL.CONFIG.PassConnectionString = string.Format("server={0};uid={1};pwd={2};database={3}", GLOBAL.CONFIG.Server.ToString().Trim(), GLOBAL.CONFIG.Username.ToString().Trim(), GLOBAL.CONFIG.Password.ToString().Trim(), GLOBAL.CONFIG.DbPass.ToString().Trim());
                        GLOBAL.CONFIG.EstuderConnectionString = string.Format("server={0};uid={1};pwd={2};database={3}", GLOBAL.CONFIG.Server.ToString().Trim(), GLOBAL.CONFIG.Username.ToString().Trim(), GLOBAL.CONFIG.Password.ToString().Trim(), GLOBAL.CONFIG.DbEstuder.ToString().Trim());
                    }
                    else
                    {
                        GLOBAL.CONFIG.SystemConnectionString = string.Format("Persist Security Info=False; Integrated Security=True; Initial Catalog={0}; Server={1}", GLOBAL.CONFIG.DbSystem.ToString().Trim(), GLOBAL.CONFIG.Server.ToString().Trim());
                        GLOBAL.CONFIG.PassConnectionString = string.Format("Persist Security Info=False; Integrated Security=True; Initial Catalog={0}; Server={1}", GLOBAL.CONFIG.DbPass.ToString().Trim(), GLOBAL.CONFIG.Server.ToString().Trim());
                        GLOBAL.CONFIG.EstuderConnectionString = string.Format("Persist Security Info=False; Integrated Security=True; Initial Catalog={0}; Server={1}", GLOBAL.CONFIG.DbEstuder.ToString().Trim(), GLOBAL.CONFIG.Server.ToString().Trim());
                    }

                    GLOBAL.CONFIG.CONN_STRING_SIST = GLOBAL.CONFIG.EstuderConnectionString;
                    GLOBAL.CONFIG.CONN_STRING_PASS = GLOBAL.CONFIG.PassConnectionString;
                    GLOBAL.CONFIG.CONN_STRING_BOOK = GLOBAL.CONFIG.SystemConnectionString;
                    GLOBAL.CONFIG.CLAVE_SISTEMA = "AuditaNet";

                    // A failed connection test also shows a message box and exits the process with
                    // code 0 rather than throwing.
                    if (!SqlHelper.VerifyDatabaseConnection(GLOBAL.CONFIG.SystemConnectionString))
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format("No fue posible contectarse al proyecto especificado: {0}", strProjId));
                        Environment.Exit(0);
                        return;
                    }

                }
            }
        }

        #region "AUXILIAR LORVAVEX" 
        /// <summary>
        /// Requires five parameters: group id, detail flag (1 or 0), origin (0 clients, 1
        /// suppliers, 2 both), cut-off month and cancelled flag. Any failure, including a
        /// non-numeric parameter, is rethrown with a "PerformExportExcel: " prefix, and
        /// ExecuteOption turns it into a failed response.
        /// </summary>
        private void PerformExportExcel(string Id)
        {
            try
            {
                if (this.ParameterList == null || ParameterList.Count < 5)
                {
                    throw new Exception("No se recibieron los parámetros necesarios: ANCT [IDGrupo], 1 - Con detalle o 0 - Sin detalle,[Origen] 0-Clientes o 1- Proveedores o 2-Todos,[Mes Corte],[Cancelado] 0- Sin cancelado o 1- Con Cancelado");
                }

                CLS_ExportExcel_BAL oExportExcel_Bal = new CLS_ExportExcel_BAL();
                CLS_SendExportExcel_BAL oSendMail_Bal = new CLS_SendExportExcel_BAL();
                CLS_Grupo_BAL oGrupo_BAL = new CLS_Grupo_BAL();
                try
                {
                    // The Server Zero connection opened here is closed in the finally block,
                    // whether or not the export succeeds.
                    oExportExcel_Bal.ServerZeroConnect(Id);
                    int idGrupo = Convert.ToInt32(ParameterList[0]);
                    oExportExcel_Bal.IsAuditanet = 1;
                    int IsDetail = Convert.ToInt32(ParameterList[1]);
                    oExportExcel_Bal.IsDatail = IsDetail;
                    oExportExcel_Bal.ExecutionPath = this.ExecutionPath;
                    oExportExcel_Bal.Log("Cargando configuración del grupo...");

                    // A missing group stops the export before any folder or file is touched.
                    CLS_Grupo_Info oGrupoInfo = oGrupo_BAL.GetGrupo(idGrupo);
                    if (oGrupoInfo == null)
                    {
                        throw new Exception("Debe agregar al menos un grupo");
                    }

                    // The temp folder always sits under ExecutionPath, so ExecuteOption must have
                    // set that path. The folder is created if missing and also becomes the BAL's
                    // DefaultFolder.
                    String mFolder = Path.Combine(this.ExecutionPath, "TempExcel");
                    oExportExcel_Bal.CreateFolderTemp(mFolder);
                    oExportExcel_Bal.DefaultFolder = mFolder;
                    oExportExcel_Bal.GetEntityObjetGroup(idGrupo);

                    // Output location: if the group's Process contains "EMAIL", the temp folder is
                    // used. Otherwise StorageDirectory is used when it is not blank, and the temp
                    // folder when it is.
                    string ruta = !oGrupoInfo.Process.ToUpper().Contains("EMAIL") ? (!string.IsNullOrWhiteSpace(oGrupoInfo.StorageDirectory) ? oGrupoInfo.StorageDirectory : mFolder) : mFolder;

                    // Before exporting, earlier .xlsx files of the same kind are archived into a
                    // timestamped subfolder of the output folder: "DET" files for a detailed run,
                    // "ENC" files for a summary run. Name matching is case-sensitive, and all
                    // other .xlsx files stay where they are.
                    if (Directory.Exists(ruta))
                    {
                        DirectoryInfo root = new DirectoryInfo(ruta);
                        int files = root.GetFiles("*.xlsx", SearchOption.TopDirectoryOnly).Count();
                        if (files > 0)
                        {
                            // "HH" is the 24-hour hour, so a run at 9:07 ends the name in "0907"
                            // and one at 21:07 in "2107". The Replace has no spaces to remove from
                            // this format.
                            string carpetaAnteriores = Path.Combine(ruta, DateTime.Now.ToString("yyyyMMddHHmm").Replace(" ", ""));
                            foreach (FileInfo fi in root.GetFiles("*.xlsx", SearchOption.TopDirectoryOnly))
                            {
                                if (IsDetail == 1 && fi.Name.Contains("DET"))
                                {
                                    oExportExcel_Bal.CreateFolderTemp(carpetaAnteriores);
                                    // MoveTo throws if a file of the same name already exists in
                                    // the archive folder, which can happen when two runs fall in
                                    // the same minute. That exception aborts the export.
                                    fi.MoveTo(carpetaAnteriores + @"\" + fi.Name);
                                }

                                if (IsDetail == 0 && fi.Name.Contains("ENC")) 
                                {
                                    oExportExcel_Bal.CreateFolderTemp(carpetaAnteriores);
                                    fi.MoveTo(carpetaAnteriores + @"\" + fi.Name);
                                }
                            }
                        }
                    }

                    oExportExcel_Bal.Log("===|INICIA EL PROCESO EXPORTACION EXCEL|==================================================================================================", false);

                    int mesCorte = Convert.ToInt32(ParameterList[3]);
                    int cancellation = Convert.ToInt32(ParameterList[4]);
                    // year and prev are read from the clock once, so every month in this run is
                    // tagged with the year the run started in.
                    int year = DateTime.Now.Year;
                    int prev = DateTime.Now.Year - 1;
                    string str = string.Empty;
                    string origen = string.Empty;
                    // An origin outside 0 to 2 leaves origen empty, and it is passed on as is.
                    int option = Convert.ToInt32(ParameterList[2]);
                    switch (option)
                    {
                        case 0:
                            origen = "Clientes";
                            break;
                        case 1:
                            origen = "Proveedores";
                            break;
                        case 2:
                            origen = "Clientes,Proveedores";
                            break;
                    }

                    // The cut-off month decides whether the previous year is included. For
                    // example, with cut-off 3 and a run in May (5 > 3), only months 1 to 4 of this
                    // year are exported. With cut-off 3 and a run in February, month 1 of this
                    // year is exported, plus all twelve months of last year. The current month is
                    // never included.
                    if (DateTime.Now.Month > mesCorte)
                    {
                        oExportExcel_Bal.Log("Obteniendo los registros de la base de datos...");
                        // Months run from 1 to the month before the current one. ConvertMes turns
                        // each number into the month text that StartProcess receives.
                        for (int month = 1; month <= DateTime.Now.Month - 1; month++)
                        {
                            str = oExportExcel_Bal.ConvertMes(month);
                            oExportExcel_Bal.IsecondPart = false;
                            oExportExcel_Bal.StartProcess(year.ToString(), str, origen, cancellation);
                        }

               
                    }
                    else
                    {
                        oExportExcel_Bal.Log("Obteniendo los registros de la base de datos...");
                        // In January this loop does nothing and only the previous year is
                        // exported.
                        for (int month = 1; month <= DateTime.Now.Month - 1; month++)
                        {
                            str = oExportExcel_Bal.ConvertMes(month);
                            oExportExcel_Bal.IsecondPart = false;
                            oExportExcel_Bal.StartProcess(year.ToString(), str, origen, cancellation);
                        }

                        oExportExcel_Bal.Log("Obteniendo los registros de la base de datos del año anterior...");
                        for (int month = 1; month <= 12; month++)
                        {
                            str = oExportExcel_Bal.ConvertMes(month);
                            // IsecondPart is true only for previous-year months, which lets
                            // StartProcess tell the two passes apart.
                            oExportExcel_Bal.IsecondPart = true;
                            oExportExcel_Bal.StartProcess(prev.ToString(), str, origen, cancellation);
                        } 
                    }

                    // Mail is sent only when Process is exactly EMAIL or AMBOS, ignoring case. The
                    // temp folder is deleted afterwards, so mailed files are not kept there.
                    if (oGrupoInfo.Process.ToUpper() == "EMAIL" || oGrupoInfo.Process.ToUpper() == "AMBOS")
                    {
                        oExportExcel_Bal.Log("Enviando correo electrónico...");
                        oSendMail_Bal.IdGrupo = idGrupo;
                        oSendMail_Bal.DefaultFolder = mFolder;
                        oSendMail_Bal.SendByMail();
                        oExportExcel_Bal.DeleteFoldersAndFiles(mFolder);
                    }

                    // The success text becomes "1|True|Proceso finalizado correctamente.|||||||",
                    // which parses to OK true; the next line then sets OK again.
                    ResponseSZ = GetResponseFromString(string.Format("{0}|{1}|{2}|||||||", IDbitacora, true, "Proceso finalizado correctamente."));
                    ResponseSZ.OK = true;
                }
                finally
                {
                    oExportExcel_Bal.ServerZeroDisconnect();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("PerformExportExcel: " + ex.Message);
            }
        }
        #endregion
        #region "AUXILIARES QUAVARIA"
        /// <summary>
        /// Runs the special report selected by the first parameter (0 to 5 per the usage text). It
        /// returns empty on success and a "PerformQuavariaRepo: "-prefixed message on any failure,
        /// and never throws.
        /// </summary>
        private string PerformQuavariaRepo()
        {
            try
            {
                LORVAVEX.PROCNASA.BusinessLayer.CLS_AssemblyManager.FeedBackInfo _FeedBackInfo = new LORVAVEX.PROCNASA.BusinessLayer.CLS_AssemblyManager.FeedBackInfo();
                CLS_QUAVARIAConfigReportesEspecialesInfo _ConfigGeneral = new CLS_QUAVARIAConfigReportesEspecialesInfo();
                JaldeTec.BusinessLayer.ReportesEspeciales.CLS_QUAVARIAConfigReportesEspecialesBAL _BAL1 = new JaldeTec.BusinessLayer.ReportesEspeciales.CLS_QUAVARIAConfigReportesEspecialesBAL();

                // Two parameters are required even though only the first is read here. The second
                // is expected to be the [ProjectId=n] token that VerifySelectProject has already
                // consumed.
                if (ParameterList == null || ParameterList.Count < 2)
                {
                    throw new Exception(@"No se recibieron los parámetros necesarios: GRRE [Reporte] 0 - ComplementosFaltantes, 1 - CFDIDescuentosDevoluciones, 2 - CFDIIngresos, 3 - CFDICOMProveedoresIVA, 4 - CFDICOMClientesIVA, 5 - IVARetenido, [IdProyecto] - [ProjectId=000000]");
                }
                //Cargar Configuracion
                try
                {
                    // Report settings come from configuration record 1. A failure here is
                    // rewrapped with context and ends up in the returned message.
                    _ConfigGeneral = _BAL1.GetEntityObject(1);
                }
                catch (Exception ex)
                {
                    throw new Exception("No se logró cargar la configuración General (Reportes Especiales): " + ex.Message);
                }
                //Cargar Parametros
                int prmVariable = Convert.ToInt32(ParameterList[0]);


                //Enviamos mensajes para indicar que se inició el proceso
                _FeedBackInfo.Caption = "Proceso";
                _FeedBackInfo.Description = string.Format("Iniciado proceso: Ejecutando Reporte [{0}].", prmVariable);

                // The start message is sent before the connection string is checked, so even a
                // missing connection shows that the process began.
                AssemblyFeedBack.SendFeedBack(_FeedBackInfo);

                //Preparando la conexión
                string conectionString = LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString;
                // This is the connection string that VerifySelectProject, or Login when no project
                // token was given, placed in GLOBAL.CONFIG.
                if (String.IsNullOrEmpty(conectionString))
                {
                    throw new Exception("No se logró obtener la conexión al proyecto.");
                }

                //Ejecutar proceso del reporte indicado

                JaldeTec.BusinessLayer.ReportesEspeciales.CLS_Utilerias _BAL = new JaldeTec.BusinessLayer.ReportesEspeciales.CLS_Utilerias("");
                _BAL.AssemblyFeedBack = AssemblyFeedBack;

                // Only report 0 receives the input directory; all the others get an empty string.
                // Output always goes to DirSalida.
                _BAL.ExecProcRep(null, prmVariable, _ConfigGeneral.DirSalida, conectionString, (prmVariable == 0) ? _ConfigGeneral.DirEntrada : "", _FeedBackInfo);

                return string.Empty;
            }
            catch (Exception ex)
            {
                return "PerformQuavariaRepo: " + ex.Message;
            }
        }

        /// <summary>
        /// Payment report from the start date in parameter 0 up to today, for the type in parameter
        /// 1 (P or C). The helper is created before the try, so an exception from its constructor
        /// is not turned into a string and reaches ExecuteOption's catch instead.
        /// </summary>
        private string PerformQuavariaRepoPago()
        {
            JaldeTec.BusinessLayer.ReportesEspeciales.CLS_Utilerias _BAL = new JaldeTec.BusinessLayer.ReportesEspeciales.CLS_Utilerias("");
            _BAL.AssemblyFeedBack = AssemblyFeedBack;
            CLS_QUAVARIAConfigReportesEspecialesInfo _ConfigGeneral = new CLS_QUAVARIAConfigReportesEspecialesInfo();
            try
            {
                LORVAVEX.PROCNASA.BusinessLayer.CLS_AssemblyManager.FeedBackInfo _FeedBackInfo = new LORVAVEX.PROCNASA.BusinessLayer.CLS_AssemblyManager.FeedBackInfo();
                JaldeTec.BusinessLayer.ReportesEspeciales.CLS_QUAVARIAConfigReportesEspecialesBAL _BAL1 = new JaldeTec.BusinessLayer.ReportesEspeciales.CLS_QUAVARIAConfigReportesEspecialesBAL();
                                
                if (ParameterList == null || ParameterList.Count < 2)
                {
                    throw new Exception(@"No se recibieron los parámetros necesarios: GRRP [FHA_INICIAL] - YYYY/MM/dd, [TIPO] - {P - Proveedor, C - Cliente}, [IdProyecto] - [ProjectId=000000]");
                }

                //Cargar Configuracion
                try
                {
                    _ConfigGeneral = _BAL1.GetEntityObject(1);
                }
                catch (Exception ex)
                {
                    throw new Exception("No se logró cargar la configuración General (Reportes Especiales): " + ex.Message);
                }


                //Enviamos mensajes para indicar que se inició el proceso
                _FeedBackInfo.Caption = "Proceso";
                _FeedBackInfo.Description = string.Format("Iniciado proceso: Ejecutando Reporte Pagos.");

                AssemblyFeedBack.SendFeedBack(_FeedBackInfo);


                //Preparando la conexión
                string conectionString = LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString;
                if (string.IsNullOrEmpty(conectionString))
                {
                    throw new Exception("No se logró obtener la conexión al proyecto.");
                }

                //Ejecutar proceso del reporte indicado

                string _prmFhaIni = ParameterList[0];
                // The end date is today as year/month/day. The "0#" format pads to two digits, so
                // month 3 becomes "03" while day 15 stays "15". The start date is passed through
                // without any check.
                string _prmFhaFin = string.Format("{0}/{1}/{2}", System.DateTime.Now.Year, System.DateTime.Now.Month.ToString("0#"), System.DateTime.Now.Day.ToString("0#"));
                string _prmTipoRep = ParameterList[1];
                // The RFC argument is always empty on this path.
                string _prmRFC = "";

 
                _BAL.ExecProcRepPago(null, _FeedBackInfo, _ConfigGeneral.DirSalidaPago, _prmFhaIni, _prmFhaFin, _prmTipoRep, _prmRFC);


                return string.Empty;
            }
            catch (Exception ex)
            {
                return "PerformQuavariaRepoPago: " + ex.Message;
            }
        }

        /// <summary>
        /// Same as the payment report, but it also needs a third argument for whether to show
        /// cancelled items.
        /// </summary>
        private string PerformQuavariaRepoPago2()
        {

            // Progress and errors of this variant are also appended through LOGFile to the PROCLOG
            // Execute log in the executing assembly's folder.
            LOGFile(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), string.Format("PerformQuavariaRepoPago2: Inicia Proceso"), (int)CLS_Enums.TipoProceso.Ejecutador);

            JaldeTec.BusinessLayer.ReportesEspeciales.CLS_Utilerias _BAL = new JaldeTec.BusinessLayer.ReportesEspeciales.CLS_Utilerias("");
            _BAL.AssemblyFeedBack = AssemblyFeedBack;
            CLS_QUAVARIAConfigReportesEspecialesInfo _ConfigGeneral = new CLS_QUAVARIAConfigReportesEspecialesInfo();
            try
            {
                LORVAVEX.PROCNASA.BusinessLayer.CLS_AssemblyManager.FeedBackInfo _FeedBackInfo = new LORVAVEX.PROCNASA.BusinessLayer.CLS_AssemblyManager.FeedBackInfo();
                JaldeTec.BusinessLayer.ReportesEspeciales.CLS_QUAVARIAConfigReportesEspecialesBAL _BAL1 = new JaldeTec.BusinessLayer.ReportesEspeciales.CLS_QUAVARIAConfigReportesEspecialesBAL();

                // The start date, type and show-cancelled flag are read from positions 0 to 2. A
                // [ProjectId=n] token, if used, must come after them and then counts as a fourth
                // parameter.
                if (ParameterList == null || ParameterList.Count < 3)
                {
                    throw new Exception(@"No se recibieron los parámetros necesarios: GRRP [FHA_INICIAL] - YYYY/MM/dd, [TIPO] - {P - Proveedor, C - Cliente}");
                }

                //Cargar Configuracion
                try
                {
                    _ConfigGeneral = _BAL1.GetEntityObject(1);
                }
                catch (Exception ex)
                {
                    // The failure is logged here and then logged again by the outer catch once the
                    // rewrapped exception reaches it.
                    LOGFile(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "PerformQuavariaRepoPago2: " + ex.Message, (int)CLS_Enums.TipoProceso.Ejecutador);
                    throw new Exception("No se logró cargar la configuración General (Reportes Especiales): " + ex.Message);
                }


                //Enviamos mensajes para indicar que se inició el proceso
                _FeedBackInfo.Caption = "Proceso";
                _FeedBackInfo.Description = string.Format("Iniciado proceso: Ejecutando Reporte Pagos.");

                AssemblyFeedBack.SendFeedBack(_FeedBackInfo);


                //Preparando la conexión
                string conectionString = LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString;
                if (string.IsNullOrEmpty(conectionString))
                {
                    throw new Exception("No se logró obtener la conexión al proyecto.");
                }

                //Ejecutar proceso del reporte indicado

                string _prmFhaIni = ParameterList[0];
                string _prmFhaFin = string.Format("{0}/{1}/{2}", System.DateTime.Now.Year, System.DateTime.Now.Month.ToString("0#"), System.DateTime.Now.Day.ToString("0#"));
                string _prmTipoRep = ParameterList[1];
                string _prmRFC = "";
                string _prmShowCanceladas = "";

                

                try
                {
                    // The flag is read inside its own try so that an indexing failure is logged
                    // before `throw;` passes the original exception, stack included, to the outer
                    // catch, which logs it a second time.
                    if (ParameterList != null)
                        _prmShowCanceladas = ParameterList[2];
                }
                catch (Exception exLoop2)
                {
                    LOGFile(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "PerformQuavariaRepoPago2: " + exLoop2.Message, (int)CLS_Enums.TipoProceso.Ejecutador);
                    throw;
                }

                // The show-cancelled flag is passed as the raw string given on the command line.
                _BAL.ExecProcRepPago2(null, _FeedBackInfo, _ConfigGeneral.DirSalidaPago, _prmFhaIni, _prmFhaFin, _prmTipoRep, _prmRFC, _prmShowCanceladas);


                return string.Empty;
            }
            catch (Exception ex)
            {
                LOGFile(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "PerformQuavariaRepoPago2: " + ex.Message, (int)CLS_Enums.TipoProceso.Ejecutador);
                return "PerformQuavariaRepoPago: " + ex.Message;
            }
        }

        /// <summary>
        /// Variant with an explicit date range. The arguments are start date, end date, type and
        /// the show-cancelled flag.
        /// </summary>
        private string PerformQuavariaRepoPago3()
        {

            LOGFile(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), string.Format("PerformQuavariaRepoPago2: Inicia Proceso"), (int)CLS_Enums.TipoProceso.Ejecutador);

            JaldeTec.BusinessLayer.ReportesEspeciales.CLS_Utilerias _BAL = new JaldeTec.BusinessLayer.ReportesEspeciales.CLS_Utilerias("");
            _BAL.AssemblyFeedBack = AssemblyFeedBack;
            CLS_QUAVARIAConfigReportesEspecialesInfo _ConfigGeneral = new CLS_QUAVARIAConfigReportesEspecialesInfo();
            try
            {
                LORVAVEX.PROCNASA.BusinessLayer.CLS_AssemblyManager.FeedBackInfo _FeedBackInfo = new LORVAVEX.PROCNASA.BusinessLayer.CLS_AssemblyManager.FeedBackInfo();
                JaldeTec.BusinessLayer.ReportesEspeciales.CLS_QUAVARIAConfigReportesEspecialesBAL _BAL1 = new JaldeTec.BusinessLayer.ReportesEspeciales.CLS_QUAVARIAConfigReportesEspecialesBAL();

                // At least four parameters are required. A [ProjectId=n] token must follow them,
                // because positions 0 to 3 are read directly.
                if (ParameterList == null || ParameterList.Count < 4)
                {
                    throw new Exception(@"No se recibieron los parámetros necesarios: GRRP [FHA_INICIAL] - YYYY/MM/dd, [TIPO] - {P - Proveedor, C - Cliente}");
                }

                //Cargar Configuracion
                try
                {
                    _ConfigGeneral = _BAL1.GetEntityObject(1);
                }
                catch (Exception ex)
                {
                    LOGFile(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "PerformQuavariaRepoPago2: " + ex.Message, (int)CLS_Enums.TipoProceso.Ejecutador);
                    throw new Exception("No se logró cargar la configuración General (Reportes Especiales): " + ex.Message);
                }


                //Enviamos mensajes para indicar que se inició el proceso
                _FeedBackInfo.Caption = "Proceso";
                _FeedBackInfo.Description = string.Format("Iniciado proceso: Ejecutando Reporte Pagos.");

                AssemblyFeedBack.SendFeedBack(_FeedBackInfo);


                //Preparando la conexión
                string conectionString = LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString;
                if (string.IsNullOrEmpty(conectionString))
                {
                    throw new Exception("No se logró obtener la conexión al proyecto.");
                }

                // Both dates reach ExecProcRepPago2 exactly as typed. Nothing here checks their
                // format or that the start comes before the end.
                string _prmFhaIni = ParameterList[0];
                string _prmFhaFin = ParameterList[1];
                string _prmTipoRep = ParameterList[2];
                string _prmRFC = "";
                string _prmShowCanceladas = "";


                try
                {
                    if (ParameterList != null)
                        _prmShowCanceladas = ParameterList[3];
                }
                catch (Exception exLoop)
                {
                    LOGFile(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "PerformQuavariaRepoPago2: " + exLoop.Message, (int)CLS_Enums.TipoProceso.Ejecutador);
                    throw;
                }

                // Calls the same helper method as the previous variant; only the source of the end
                // date differs.
                _BAL.ExecProcRepPago2(null, _FeedBackInfo, _ConfigGeneral.DirSalidaPago, _prmFhaIni, _prmFhaFin, _prmTipoRep, _prmRFC, _prmShowCanceladas);


                return string.Empty;
            }
            catch (Exception ex)
            {
                LOGFile(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "PerformQuavariaRepoPago2: " + ex.Message, (int)CLS_Enums.TipoProceso.Ejecutador);
                return "PerformQuavariaRepoPago: " + ex.Message;
            }
        }

        /// <summary>
        /// Runs the supplier compliance status report from the start date in parameter 0 up to
        /// today, with the type in parameter 1. It returns empty or a "PerformQuavariaRepoPago4:
        /// "-prefixed message, and logs its start and any failure through LOGFile.
        /// </summary>
        private string PerformQuavariaRepoPago4()
        {

            LOGFile(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), string.Format("PerformQuavariaRepoPago4: Inicia Proceso"), (int)CLS_Enums.TipoProceso.Ejecutador);

            JaldeTec.BusinessLayer.ReportesEspeciales.CLS_Utilerias _BAL = new JaldeTec.BusinessLayer.ReportesEspeciales.CLS_Utilerias("");
            _BAL.AssemblyFeedBack = AssemblyFeedBack;
            CLS_QUAVARIAConfigReportesEspecialesInfo _ConfigGeneral = new CLS_QUAVARIAConfigReportesEspecialesInfo();
            try
            {
                LORVAVEX.PROCNASA.BusinessLayer.CLS_AssemblyManager.FeedBackInfo _FeedBackInfo = new LORVAVEX.PROCNASA.BusinessLayer.CLS_AssemblyManager.FeedBackInfo();
                JaldeTec.BusinessLayer.ReportesEspeciales.CLS_QUAVARIAConfigReportesEspecialesBAL _BAL1 = new JaldeTec.BusinessLayer.ReportesEspeciales.CLS_QUAVARIAConfigReportesEspecialesBAL();

                if (ParameterList == null || ParameterList.Count < 2)
                {
                    throw new Exception(@"No se recibieron los parámetros necesarios: GRRPE [FHA_INICIAL] - YYYY/MM/dd, [TIPO] - {P - Proveedor, C - Cliente}");
                }

                //Cargar Configuracion
                try
                {
                    // The configuration is still loaded, and loading must succeed, even though no
                    // directory from it is passed to the report call below.
                    _ConfigGeneral = _BAL1.GetEntityObject(1);
                }
                catch (Exception ex)
                {
                    LOGFile(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "PerformQuavariaRepoPago4: " + ex.Message, (int)CLS_Enums.TipoProceso.Ejecutador);
                    throw new Exception("No se logró cargar la configuración General (Reportes Especiales): " + ex.Message);
                }


                //Enviamos mensajes para indicar que se inició el proceso
                _FeedBackInfo.Caption = "Proceso";
                _FeedBackInfo.Description = string.Format("Iniciado proceso: Ejecutando Reporte Pagos.");

                AssemblyFeedBack.SendFeedBack(_FeedBackInfo);


                //Preparando la conexión
                string conectionString = LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString;
                if (string.IsNullOrEmpty(conectionString))
                {
                    throw new Exception("No se logró obtener la conexión al proyecto.");
                }

                //Ejecutar proceso del reporte indicado

                string _prmFhaIni = ParameterList[0];
                // The same today-based end date as the payment report, zero-padded into
                // year/month/day form.
                string _prmFhaFin = string.Format("{0}/{1}/{2}", System.DateTime.Now.Year, System.DateTime.Now.Month.ToString("0#"), System.DateTime.Now.Day.ToString("0#"));
                string _prmTipoRep = ParameterList[1];


                _BAL.ExecProcSupplierComplianceStatusReport(null, _FeedBackInfo, _prmFhaIni, _prmFhaFin, _prmTipoRep);


                return string.Empty;
            }
            catch (Exception ex)
            {
                LOGFile(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "PerformQuavariaRepoPago4: " + ex.Message, (int)CLS_Enums.TipoProceso.Ejecutador);
                return "PerformQuavariaRepoPago4: " + ex.Message;
            }
        }

        #endregion
        
        /// <summary>
        /// Appends one line to a per-day file in a PROCLOG folder under path, creating the folder
        /// if needed. Every exception is swallowed, so logging never changes the caller's outcome,
        /// and a failed write leaves no trace.
        /// </summary>
        public void LOGFile(string path, string mensaje, int proceso = -1)
        {
            try
            {
                String fileDesc = string.Empty;
                string dir = "PROCLOG";

                path = Path.Combine(path, dir);

                //verificar si existe el directorio sino crearlo
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                // A negative or unknown proceso leaves fileDesc empty, which drops the middle part
                // of the file name.
                if (proceso >= 0)
                {
                    switch (proceso)
                    {
                        case (int)CLS_Enums.TipoProceso.Ejecutador:
                            fileDesc = "Execute";
                            break;
                        case (int)CLS_Enums.TipoProceso.Auxilair:
                            fileDesc = "AUXXILIARES-TRASLADOS";
                            break;
                        case (int)CLS_Enums.TipoProceso.Base0:
                            fileDesc = "BASE0";
                            break;
                        case (int)CLS_Enums.TipoProceso.Integracion:
                            fileDesc = "integraciones";
                            break;

                        default:
                            fileDesc = string.Empty;
                            break;
                    }

                }

                // The Execute type gives "PROCESS_LOG_Execute_" followed by the year, two-digit
                // month and two-digit day. With no type, the name is "PROCESS_LOG_" followed by
                // the same date digits. Through the D2 format, month 3 and day 7 become "0307".
                string _filename = string.Format("PROCESS_LOG{0}_{1}{2:D2}{3:D2}.txt", string.IsNullOrEmpty(fileDesc) ? "" : "_" + fileDesc, System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);

                // Each line starts with the date and time in the current culture's short-date and
                // long-time formats, then " - " and the message. AppendAllText creates the file on
                // first use.
                File.AppendAllText(Path.Combine(path, _filename), System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToLongTimeString() + " - " + mensaje + Environment.NewLine);
            }
            catch (Exception)
            {
                //No controlar el error es opcional
            }
        }
    }
}
