using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BackgroundTask2;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.WebBrowser
{
    /// <summary>
    /// Drives a hidden browser through the SAT portal: a derived class starts the navigation and
    /// reacts to each loaded page (SATWebBrowser_DocumentCompleted); this base copies the e.firma
    /// files, signs in with them, lets window messages run while it waits, and records how the
    /// run ended (IsFinished, ErrorMessage).
    /// </summary>
    public abstract class CLS_SatWebBase
    {
        #region Properties
        public CLS_FielTemporalInfo FielConfig { get; set; }
        public System.Windows.Forms.WebBrowser HideWebBrowser { get; private set; }
        public bool IsFinished { get; set; }
        /// <summary>When set, Start blocks until the run ends.</summary>
        public bool WaitForFinish { get; set; }
        /// <summary>Seconds Start waits at most; 0 waits without limit.</summary>
        public int TimeOut { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>Local copies of the e.firma's certificate and key made by DownloadCerKey.</summary>
        protected string CerPath { get; private set; }
        protected string KeyPath { get; private set; }
        #endregion

        #region Constructors
        protected CLS_SatWebBase() : this(new System.Windows.Forms.WebBrowser() { ScriptErrorsSuppressed = true })
        {
        }

        protected CLS_SatWebBase(System.Windows.Forms.WebBrowser webBrowser)
        {
            HideWebBrowser = webBrowser;
            HideWebBrowser.DocumentCompleted += SATWebBrowser_DocumentCompleted;
        }
        #endregion

        public abstract void Start(CLS_FielTemporalInfo fielConfig);

        protected abstract void SATWebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e);

        #region Wait
        /// <summary>Lets the browser work for the given seconds, or until the run has ended.</summary>
        public void Wait(int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!IsFinished && DateTime.Now < end)
                Pump();
        }

        /// <summary>Lets the browser work until the run has ended.</summary>
        public void WaitToComplete()
        {
            while (!IsFinished)
                Pump();
        }

        private static void Pump()
        {
            Application.DoEvents();
            Thread.Sleep(50);
        }
        #endregion

        #region End of the run
        public void ProcessFinished()
        {
            IsFinished = true;
        }

        public void ProcessError(string message)
        {
            ErrorMessage = message;
            IsFinished = true;
        }
        #endregion

        #region e.firma
        /// <summary>
        /// Copies the e.firma's certificate and key from where the FIEL record keeps them (a path
        /// or an address) into a working folder. False when either is missing or cannot be read.
        /// </summary>
        public bool DownloadCerKey(CLS_FielTemporalInfo fiel)
        {
            try
            {
                if (fiel == null || string.IsNullOrWhiteSpace(fiel.RutaCertificado) || string.IsNullOrWhiteSpace(fiel.RutaKey))
                    return false;

                string folder = Path.Combine(Path.GetTempPath(), "FielSAT", (fiel.RFC ?? string.Empty).Trim());
                Directory.CreateDirectory(folder);
                CerPath = Path.Combine(folder, "fiel.cer");
                KeyPath = Path.Combine(folder, "fiel.key");
                using (var client = new WebClient())
                {
                    client.DownloadFile(ToUri(fiel.RutaCertificado), CerPath);
                    client.DownloadFile(ToUri(fiel.RutaKey), KeyPath);
                }
                return new FileInfo(CerPath).Length > 0 && new FileInfo(KeyPath).Length > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static Uri ToUri(string location)
        {
            Uri uri;
            return Uri.TryCreate(location, UriKind.Absolute, out uri) ? uri : new Uri(Path.GetFullPath(location));
        }

        /// <summary>
        /// Signs in on the e.firma page loaded in the browser: signs "guid|RFC|certificate serial"
        /// of the page's form certform with the private key (SHA-1 with RSA), fills the form's
        /// token, guid and fert (the certificate's end of validity) and submits it, then waits until
        /// the browser has left the sign-in site. Throws when the page has no such form or the
        /// portal keeps the browser on the sign-in site.
        /// </summary>
        public void EFirmaLogin(CLS_BackgroundCallBack callback)
        {
            callback?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING", MssgGral = "Por favor espere...", MssgDet = $"Iniciando sesión con la e.firma ({FielConfig?.RFC})..." });

            HtmlElement form = HideWebBrowser.Document?.GetElementById("certform");
            HtmlElement guid = form == null ? null : FormInput(form, "guid");
            if (guid == null || string.IsNullOrEmpty(guid.GetAttribute("value")))
                throw new Exception("La página de la e.firma no contiene el formulario de acceso.");

            var certificate = new X509Certificate2(File.ReadAllBytes(CerPath));
            string serial = Encoding.ASCII.GetString(Enumerable.Range(0, certificate.SerialNumber.Length / 2)
                .Select(i => Convert.ToByte(certificate.SerialNumber.Substring(i * 2, 2), 16)).ToArray());
            string source = $"{guid.GetAttribute("value")}|{FielConfig.RFC.Trim().ToUpperInvariant()}|{serial}";

            ISigner signer = SignerUtilities.GetSigner("SHA1withRSA");
            signer.Init(true, PrivateKeyFactory.DecryptKey((FielConfig.ClavePrivada ?? string.Empty).ToCharArray(), File.ReadAllBytes(KeyPath)));
            byte[] data = Encoding.UTF8.GetBytes(source);
            signer.BlockUpdate(data, 0, data.Length);
            string signature = Base64(Encoding.ASCII.GetBytes(Base64(signer.GenerateSignature())));

            SetInput(form, "token", Base64(Encoding.ASCII.GetBytes(Base64(data) + "#" + signature)));
            SetInput(form, "fert", certificate.NotAfter.ToUniversalTime().ToString("yyMMddHHmmss") + "Z");

            string loginHost = HideWebBrowser.Url.Host;
            form.InvokeMember("submit");

            DateTime end = DateTime.Now.AddSeconds(TimeOut > 0 ? TimeOut : 60);
            while (HideWebBrowser.Url != null && HideWebBrowser.Url.Host == loginHost && DateTime.Now < end)
                Pump();
            if (HideWebBrowser.Url != null && HideWebBrowser.Url.Host == loginHost)
                throw new Exception($"El portal del SAT no aceptó la e.firma del RFC {FielConfig.RFC}.");
        }

        private static HtmlElement FormInput(HtmlElement form, string name)
        {
            return form.GetElementsByTagName("input").Cast<HtmlElement>().FirstOrDefault(i => i.GetAttribute("name") == name);
        }

        private static void SetInput(HtmlElement form, string name, string value)
        {
            HtmlElement input = FormInput(form, name);
            if (input == null)
                throw new Exception($"La página de la e.firma no contiene el campo {name}.");
            input.SetAttribute("value", value);
        }

        private static string Base64(byte[] bytes)
        {
            return Convert.ToBase64String(bytes);
        }
        #endregion
    }
}
