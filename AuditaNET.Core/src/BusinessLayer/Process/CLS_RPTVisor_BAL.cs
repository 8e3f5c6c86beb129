using System;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.DefaultBooks;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BackgroundTask2;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects;
using LORVAVEX.PROCNASA;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Process
{
    /// <summary>
    /// Syncs the books of the SAT portal's viewers: signs in with the company's e.firma (book
    /// Aud_FielTemporal) and reads the income/expense viewers through CLS_VisoresSATEndpointBAL,
    /// reporting its steps through OnCallback.
    /// </summary>
    public class CLS_RPTVisor_BAL
    {
        private readonly System.Windows.Forms.WebBrowser WebBrowser;
        private readonly string ConnectionString;
        private bool IsAuto, WithForm, WithServer0;

        public event EventHandler<CLS_BackgroundResponseInfo> OnCallback;

        /// <summary>Seconds a sync may take before it ends as timed out.</summary>
        public int TimeOut { get; set; } = 600;

        /// <summary>The browser to drive (null: a hidden one of its own) and the project's connection (empty: the current project's).</summary>
        public CLS_RPTVisor_BAL(System.Windows.Forms.WebBrowser webBrowser, string connectionString)
        {
            WebBrowser = webBrowser;
            ConnectionString = string.IsNullOrEmpty(connectionString) ? GLOBAL.CONFIG.SystemConnectionString : connectionString;
        }

        /// <summary>Run without a user (no message boxes).</summary>
        public void SetIsAuto(bool isAuto) => IsAuto = isAuto;
        /// <summary>Show the portal's pages while they load.</summary>
        public void SetWithForm(bool withForm) => WithForm = withForm;
        /// <summary>Run on the server of the suite instead of this machine.</summary>
        public void SetWithServer0(bool withServer0) => WithServer0 = withServer0;

        /// <summary>
        /// Reads the viewers for the fiscal year (0: the current one) and waits for the end of the
        /// run; throws with the portal's message when it fails.
        /// </summary>
        public void StartSyncVisoresSAT(int ejercicio, bool waitForFinish)
        {
            CLS_FielTemporalInfo fiel = new CLS_FielTemporal_DAL(ConnectionString).GetFIEL();
            if (fiel == null)
                throw new Exception("No existe la e.firma de la empresa (Aud_FielTemporal).");
            var callback = new CLS_BackgroundCallBack();
            callback.GralCallBack += (s, e) => OnCallback?.Invoke(this, e.Response);
            var endpoint = WebBrowser == null ? new CLS_VisoresSATEndpointBAL() : new CLS_VisoresSATEndpointBAL(WebBrowser);
            endpoint.RFC = new CLS_CompaniaBAL { ConnectionString = ConnectionString }.GetCompaniaInfo()?.Rfc ?? fiel.RFC;
            endpoint.Ejercicio = ejercicio == 0 ? DateTime.Today.Year : ejercicio;
            endpoint.callback = callback;
            endpoint.WaitForFinish = true;
            endpoint.TimeOut = TimeOut;
            try
            {
                endpoint.Start(fiel);
                if (!string.IsNullOrEmpty(endpoint.ErrorMessage))
                    throw new Exception(endpoint.ErrorMessage);
            }
            finally
            {
                OnCallback?.Invoke(this, new CLS_BackgroundResponseInfo { StepCustom = "HIDELOADING" });
            }
        }
    }
}
