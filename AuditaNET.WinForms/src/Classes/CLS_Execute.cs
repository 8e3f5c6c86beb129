/*
 * Records the satellite's product name and its assembly version in GLOBAL when an instance is
 * built, and declares fields for a callback, a splash screen manager, a named-pipe client stream,
 * a server name and a parameter flag.
 */
using System;
using System.IO.Pipes;
using System.Windows.Forms;
using System.ServiceModel;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.Controls;
using LORVAVEX.PROCNASA.Classes;

using DevExpress.XtraBars.Ribbon;
using LORVAVEX.MINETRA.Satelites.Guardata.WinForms;

using System.Resources;
using DevExpress.XtraEditors;
using LORVAVEX.PROCNASA.BackgroundTask;



namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Classes
{
    public partial class CLS_Execute : CLS_BaseWinFormsExecute
    {

        #region Constructor

       
        public CLS_Execute()
            : base()
        {
            // Any exception raised while setting the globals is caught and discarded, so
            // construction still completes.
            try
            {

                GLOBAL.SateliteProductName = "AuditaNet";
                GLOBAL.SateliteProductVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); 

               
            }
            catch (Exception)
            {
                
            }
        }
        #endregion
        #region Propertie
        #endregion
        #region Public Function

       
        #endregion
        #region Private Function


        #endregion
        #region Event Controler


       
        #endregion


        CLS_BackgroundCallBack CallBack;

        #region CTRL
        DevExpress.XtraSplashScreen.SplashScreenManager splash;

        /// <summary>
        /// Being static, one stream is shared by every instance of this class.
        /// </summary>
        static NamedPipeClientStream ClientStream;

        /// <summary>
        /// As a const, this value is copied into any assembly that references it at compile time.
        /// </summary>
        public const string Server = "ConnectionServer";

        public bool ExistParam = false; 
        #endregion




        

    }
}
