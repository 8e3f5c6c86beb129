using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LORVAVEX.MINETRA.CoreFoundation.CHK_NET.EntityObjects;
using LORVAVEX.MINETRA.CoreFoundation.Chk_Net.BusinessLayer;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.PROCNASA.Classes;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.Satelites.Guardata.WinForms
{
    /// <summary>
    /// The start of a WinForms satellite: ExecuteOption signs the user in from the command line
    /// "login password OPTION [params…]", keeps the option and its parameters, and hands them to the
    /// satellite's Options, which opens the screen or runs the process the option names.
    /// </summary>
    public class CLS_BaseWinFormsExecute
    {
        /// <summary>The third token of the command line.</summary>
        public string OptionKey { get; set; }
        /// <summary>Every token from the fourth on; null when there are none.</summary>
        public List<string> ParameterList { get; set; }

        /// <summary>True while no screen runs yet: the first screen becomes the application's message loop.</summary>
        public bool LoadedFromApplicationEvents
        {
            get { return !Application.MessageLoop; }
        }

        private SplashScreenManager Splash;

        /// <summary>Opens the screen or runs the process of the option; each satellite writes its own.</summary>
        public virtual void Options(string option_key)
        {
            throw new Exception(string.Format("La opción especificada [{0}] no existe", option_key));
        }

        /// <summary>
        /// Signs in, then runs the option. Returns the response: OK with the option done, or the
        /// message of what failed.
        /// </summary>
        public object ExecuteOption(string Id, string args, string path)
        {
            var response = new CLS_ServerZeroClient.Response();
            try
            {
                string message = Login(args.Split(' '), path);
                if (!string.IsNullOrEmpty(message))
                    throw new Exception(message);
                Options(OptionKey);
                response.OK = true;
                response.Description = "Proceso terminado.";
            }
            catch (Exception ex)
            {
                response.OK = false;
                response.Description = ex.Message;
            }
            return response;
        }

        /// <summary>Reads the settings once, checks the database and the user, and fills OptionKey and ParameterList.</summary>
        private string Login(string[] parameters, string path)
        {
            if (GLOBAL.CONFIG == null || string.IsNullOrEmpty(GLOBAL.CONFIG.SystemConnectionString))
            {
                GLOBAL.CONFIG = new CLS_Config99("Lorvavex", path);
                GLOBAL.CONFIG.Read();
                GLOBAL.CONFIG.CONN_STRING_SIST = GLOBAL.CONFIG.EstuderConnectionString;
                GLOBAL.CONFIG.CONN_STRING_PASS = GLOBAL.CONFIG.PassConnectionString;
                GLOBAL.CONFIG.CONN_STRING_BOOK = GLOBAL.CONFIG.SystemConnectionString;
            }

            if (!SqlHelper.VerifyDatabaseConnection(GLOBAL.CONFIG.SystemConnectionString))
                return string.Format("No fue posible conectarse con los datos de conexion: {0}", GLOBAL.CONFIG.ProjectName);
            if (parameters.Length < 2)
                return "No se establecieron los datos de usuario";
            if (!CLS_USUARIO.ExistUsuario_(parameters[0], parameters[1]))
                return "El usuario especificado no existe, favor de verificar los datos.";
            GLOBAL.gUsuario = CLS_USUARIO.GetUsuaurioByLogin_(parameters[0]);
            if (parameters.Length < 3)
                return "No se ha especificado la opción a ejecutar";

            OptionKey = parameters[2];
            ParameterList = parameters.Length > 3 ? new List<string>(parameters).GetRange(3, parameters.Length - 3) : null;
            return string.Empty;
        }

        /// <summary>
        /// Shows the screen until it closes: as the application's message loop when none runs yet,
        /// else as a dialog; a screen with an MDI parent is shown inside it.
        /// </summary>
        public void performForm(Form form)
        {
            if (form.MdiParent != null)
                form.Show();
            else if (LoadedFromApplicationEvents)
                Application.Run(form);
            else
                form.ShowDialog();
        }

        /// <summary>
        /// Points GLOBAL.CONFIG at the project that a "[ProjectId=n]" parameter names: from
        /// Projects.sys, else from the licence service. Fails when the project's database cannot
        /// be reached.
        /// </summary>
        public void VerifySelectProject(List<string> paramList)
        {
            string projectParam = paramList == null ? null : paramList.Find(x => x.Contains("[ProjectId="));
            if (string.IsNullOrEmpty(projectParam))
                return;

            int projectId = Convert.ToInt32(Regex.Match(projectParam, "\\d+").Value);
            CLS_ProjectInfo project = new CLS_Project().GetProjectFromSys(projectId) ?? new CLS_LicenseServiceProxy().GetProject(projectId);
            if (project == null)
                throw new Exception(string.Format("No fue posible encontrar al proyecto [{0}] especificado en el Projects.sys", projectId));

            GLOBAL.CONFIG.ProjectName = project.ConfigurationName;
            GLOBAL.CONFIG.ProjectCode = project.Id.ToString();
            GLOBAL.CONFIG.LicenseCode = project.IdSerial.ToString();
            GLOBAL.CONFIG.LicenseSerial = project.LicenseSerial;
            GLOBAL.CONFIG.LicenseObjectId = project.LicenseObjectId;
            GLOBAL.CONFIG.SystemConnectionString = SqlHelper.BuildSQLConnectionString(project.EbookServer, project.EbookUser, project.EbookPassword, project.EbookDatabase);
            GLOBAL.CONFIG.EstuderConnectionString = SqlHelper.BuildSQLConnectionString(project.EstuderServer, project.EstuderUser, project.EstuderPassword, project.EstuderDatabase);
            GLOBAL.CONFIG.PassConnectionString = SqlHelper.BuildSQLConnectionString(project.PasswordServer, project.PasswordUser, project.PasswordPassword, project.PasswordDatabase);
            GLOBAL.CONFIG.CONN_STRING_SIST = GLOBAL.CONFIG.EstuderConnectionString;
            GLOBAL.CONFIG.CONN_STRING_PASS = GLOBAL.CONFIG.PassConnectionString;
            GLOBAL.CONFIG.CONN_STRING_BOOK = GLOBAL.CONFIG.SystemConnectionString;

            if (!SqlHelper.VerifyDatabaseConnection(GLOBAL.CONFIG.SystemConnectionString))
                throw new Exception(string.Format("No fue posible contectarse al proyecto especificado: {0}", projectId));
        }

        /// <summary>Shows the wait form, if it is not up yet, with this caption and description; callable from any thread.</summary>
        public void SetMessageToSplash(string caption, string description)
        {
            if (Splash == null)
            {
                Splash = new SplashScreenManager(null, typeof(WaitForm1), true, true);
                Splash.ShowWaitForm();
            }
            Splash.SetWaitFormCaption(caption);
            Splash.SetWaitFormDescription(description);
        }

        public void CloseSplash()
        {
            if (Splash == null)
                return;
            Splash.CloseWaitForm();
            Splash = null;
        }
    }
}
