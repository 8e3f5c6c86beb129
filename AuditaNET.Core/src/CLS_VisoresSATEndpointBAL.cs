/*
 * Drives a hidden WebBrowser through the SAT invoice viewer as a chain of steps. It logs in
 * through the eFirma page, reads the RFC's regime keys and downloads the viewer rules. It then
 * posts one income/expense query per combined rule and finally queries the general viewer. After
 * Start, SATWebBrowser_DocumentCompleted runs the flow: each completed page is first matched by
 * URL to a handler, which parses the body and moves the static CurrentStep forward, and the switch
 * then sends the request for the new step. Parsed totals are upserted period by period into the
 * VisoresSAT_ENC and VisorIngresoPortalSAT book tables, and handler failures go to the logout page
 * before the error is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Net;
using System.IO;

using System.Data;

using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.Funciones;

using System.Security.Cryptography.X509Certificates;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.WebBrowser;
using System.Windows.Forms;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BackgroundTask2;
using static LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BackgroundTask2.CLS_BackgroundTask_Base;
using static LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BackgroundTask2.CLS_BackgroundCallBack;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.VisoresSAT;
using Newtonsoft.Json;
using System.Web;
using static System.Net.WebRequestMethods;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.VisorIngresos;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer
{
    /// <summary>
    /// Holds one viewer run's state. CurrentStep is static, so every instance in the process shares
    /// the same step value.
    /// </summary>
    public class CLS_VisoresSATEndpointBAL : CLS_SatWebBase
    {
        #region [ <Properties> ]
        /// <summary>
        /// Year filter used by the rule builders and the general viewer reader. 0 keeps every
        /// active rule and every year, and a positive value keeps only that year. A negative value
        /// passes neither filter branch, so all rules stay, active or not.
        /// </summary>
        public int Ejercicio { get; set; } = 0;
        /// <summary>
        /// Taxpayer RFC placed in every endpoint URL and query body. It is also hashed when the
        /// RFCAmpliado step builds its URL.
        /// </summary>
        public string RFC { get; set; }
        /// <summary>
        /// Last validation message. It is set just before the matching exception is thrown, so it
        /// is still readable after the exception has been wrapped with method-name prefixes.
        /// </summary>
        public string MensajeError { get; set; }        
        /// <summary>
        /// Shared by every instance. The DocumentCompleted switch dispatches on it, and each
        /// handler or step method sets the value that the next completed page will run.
        /// </summary>
        public static Steps CurrentStep;
        /// <summary>
        /// Optional progress sink. Every FireEvent call is null-conditional, so a null callback
        /// only silences the progress messages.
        /// </summary>
        public CLS_BackgroundCallBack callback;
        #endregion /[ </Properties> ]

        #region [ <Variables> ]
        /// <summary>
        /// Counts eFirma page loads that showed a not-found or unreachable text. It is reset to 0
        /// as soon as the page loads properly.
        /// </summary>
        private int LoginAttempts { get; set; } = 0;
        /// <summary>
        /// Key used by AddResponseVisorJSONToCollection. GenerateMasterRegimenFilters sets it to
        /// the RulesGlobal count.
        /// </summary>
        private int IndexRegimenRule { get; set; } = 0;
        /// <summary>
        /// Countdown cursor into RulesGlobal. It is set to the list's count, decremented before
        /// each query, and its value is then the key under which that query's answer is stored.
        /// </summary>
        private int IndexRulesGlobal { get; set; } = 0;
        /// <summary>
        /// Short description of the rule last queried, shown in the progress message. It is null
        /// before the first query.
        /// </summary>
        private string QueringVisor { get; set; } = null;
       
        /// <summary>
        /// Number of query answers refused as blank, literal "null" or access-denied. Together with
        /// VisorJSONCollection.Count it tells when every rule has been answered.
        /// </summary>
        private int RejectedResponsesVisorER { get; set; } = 0;

        /// <summary>
        /// Regime rules built by GenerateMasterRegimenFilters, with one copy per regime key of the
        /// RFC.
        /// </summary>
        private List<CLS_ObtieneRegimenesEndpointInfo> RegimenesRulesData = null;
        /// <summary>
        /// Regime rules, each repeated per RFC regime key, that have matching payment-method and
        /// PODEBI-mark rules. The position in this list is the key shared by IndexRulesGlobal,
        /// VisorJSONCollection and the book writer.
        /// </summary>
        private List<CLS_RuleGlobal> RulesGlobal = null;

        /// <summary>
        /// Last deserialized viewer answer, overwritten for each stored entry inside
        /// CreateOrUpdateDataVisorBook.
        /// </summary>
        private CLS_VisoresSATEndpointInfo VisorERData = null;
        /// <summary>
        /// Raw JSON answers keyed by RulesGlobal index. Dictionary.Add throws on a repeated key, so
        /// each index can be stored only once per run.
        /// </summary>
        private Dictionary<int, string> VisorJSONCollection = null;

        /// <summary>
        /// Regime keys (ClaveRegimen) of the RFC, keyed 0 to n-1 in the order the endpoint returned
        /// them.
        /// </summary>
        private Dictionary<int, string> RegimenesAmpliadoCollection = null;

        #endregion /[ </Variables> ]

        #region [ <Steps> ]
        /// <summary>
        /// Order of the login and query flow. A handler or step method sets the next value, and the
        /// next completed page runs it through the switch.
        /// </summary>
        public enum Steps : int
        {
            InitialPage = 0,
            FielLogin = 1,
            RFCAmpliado = 2,
            RegimenesDelVisor = 3,
            VisorFacturasSimplificado = 4,
            VisorFacturasGeneral = 5,
            LogOut = 6,
        }
        #endregion /[ </Steps> ]

        #region [ <Endpoints> ]
        /// <summary>
        /// Bridge URLs. The same constants serve as request targets and as the prefixes that
        /// identify each answer in DocumentCompleted.
        /// </summary>
        private struct Endpoints
        {
            public const string ConsultaIngresoEgreso = "https://ptcvisorcfdiingegr.clouda.sat.gob.mx/Bridge/ConsultaIngresoEgreso/";
            public const string ObtieneRegimenes = "https://ptcvisorcfdiingegr.clouda.sat.gob.mx/Bridge/ObtieneRegimenes/?rfc=";
            public const string ObtieneData = "https://ptcvisorcfdiingegr.clouda.sat.gob.mx/Bridge/ObtieneData/?rfc=";
            public const string RFCAmpliado = "https://ptcvisorcfdiingegr.clouda.sat.gob.mx/Session/RFCAmpliado/?requestString=";
        }
        #endregion /[ </Endpoints> ]

        #region [ <Links> ]
        /// <summary>
        /// Login, viewer-root and logout pages. The two login links are only compared as prefixes
        /// of the completed page's URL.
        /// </summary>
        private struct Links
        {
            public const string LoginCiecPage = "https://loginda.siat.sat.gob.mx/nidp/wsfed/ep?id=ciec&sid=0&option=credential&sid=0";
            public const string LoginFielPage = "https://loginda.siat.sat.gob.mx/nidp/app/login?id=fiel&sid=0&option=credential&sid=0";


            public const string VisorRoot = "https://ptcvisorcfdiingegr.clouda.sat.gob.mx";
            public const string LogOut = "https://loginda.siat.sat.gob.mx/nidp/app/plogout";
        }
        #endregion /[ </Links> ]

        #region [ <InvalidResponses> ]
        /// <summary>
        /// Body texts that mark a viewer answer as unusable. The other handlers compare against the
        /// same literals written inline.
        /// </summary>
        private struct InvalidResponse
        {
            public const string NoAccessRFC = @"Este rfc no cuenta con los permisos de acceso";
            public const string Null = "null";
        }
        #endregion /[ </InvalidResponses> ]

        #region [ <Constructor> ]
        /// <summary>
        /// Both constructors create the two answer collections, because the handlers add to them
        /// without checking for null.
        /// </summary>
        public CLS_VisoresSATEndpointBAL()
        {
            VisorJSONCollection = new Dictionary<int, string>();
            RegimenesAmpliadoCollection = new Dictionary<int, string>();
        }
        #endregion /[ </Constructor> ]

        #region [ <Constructor 2> ]
        /// <summary>
        /// Same setup, with the browser handed to the base class.
        /// </summary>
        public CLS_VisoresSATEndpointBAL(System.Windows.Forms.WebBrowser webBrowser) : base(webBrowser)
        {
            VisorJSONCollection = new Dictionary<int, string>();
            RegimenesAmpliadoCollection = new Dictionary<int, string>();
        }
        #endregion /[ </Constructor 2> ]

        #region [ <Start> ]
        /// <summary>
        /// Entry point. It stores the e-signature config and starts at the viewer root. When
        /// WaitForFinish is set, it blocks until the flow ends or TimeOut runs out.
        /// </summary>
        public override void Start(CLS_FielTemporalInfo _FielConfig)
        {
            try
            {
                FielConfig = _FielConfig;

                // Nothing is navigated unless DownloadCerKey reports success; otherwise the
                // failure is only passed to ProcessError.
                if (DownloadCerKey(FielConfig))
                {
                    // Reset before navigating, so a finished flag left over from an earlier run is
                    // not read as this run's end.
                    IsFinished = false;
                    CurrentStep = Steps.InitialPage;

                    // Loading the root fires the first DocumentCompleted. In this step only a page
                    // whose URL starts with the CIEC login link is acted on.
                    HideWebBrowser.Navigate(Links.VisorRoot);

                    if (WaitForFinish)
                    {
                        // A positive TimeOut bounds the wait, and an unfinished flow after it is
                        // reported as a timeout. Zero or less waits with no limit.
                        if (TimeOut > 0)
                        {
                            Wait(TimeOut);
                            if (!IsFinished)
                                ProcessError("Tiempo de espera finalizado.");
                        }
                        else
                        {
                            WaitToComplete();                                                        
                        }

                        // Errors recorded during the browser-driven steps surface here as an
                        // exception to the caller.
                        if (!string.IsNullOrEmpty(ErrorMessage))
                            throw (new Exception(ErrorMessage));
                    }
                }
                else
                {
                    ProcessError("No se pudieron descargar correctamente los archivos de la Fiel.");
                }
            }
            catch (Exception ex)
            {
                // Every failure is rewrapped with a "Start:" prefix; only the message is kept.
                throw (new Exception(String.Format("Start: {0}", ex.Message)));
            }
        }
        #endregion /[ </Start> ]

        #region [ <SATWebBrowser_DocumentCompleted> ]

        /// <summary>
        /// Runs on each completed page after Start. URL-matched handlers parse the answer and move
        /// CurrentStep, then the switch issues the request for the current step. One event can
        /// therefore consume an answer and send the next request.
        /// </summary>
        protected override void SATWebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                if (HideWebBrowser.Document == null) return;

                // Ignores loads that are not complete or whose path differs from the browser's own
                // URL. This keeps subframes or intermediate documents from advancing the flow.
                if (HideWebBrowser.ReadyState != WebBrowserReadyState.Complete || e.Url.AbsolutePath != (sender as System.Windows.Forms.WebBrowser).Url.AbsolutePath) return;
                // In the first two steps only the expected login page may act, so any redirect
                // page in between is skipped.
                if (CurrentStep == Steps.InitialPage && !e.Url.AbsoluteUri.StartsWith(Links.LoginCiecPage)) return;
                if (CurrentStep == Steps.FielLogin && !e.Url.AbsoluteUri.StartsWith(Links.LoginFielPage)) return;
                                

                // Handlers run before the switch. For example, the RFCAmpliado answer sets
                // RegimenesDelVisor, and the switch below then requests ObtieneData in the same
                // event.
                if (e.Url.AbsoluteUri.StartsWith(Endpoints.RFCAmpliado))
                {
                    AddResponseRFCAmpliadoToCollection();
                }

                if (e.Url.AbsoluteUri.StartsWith(Endpoints.ObtieneData))
                {
                    // The ObtieneData answer builds RulesGlobal and sets
                    // VisorFacturasSimplificado, so the switch then sends the first viewer query.
                    GenerateMasterRulesFilters();
                }                            
                

                if (e.Url.AbsoluteUri.StartsWith(Endpoints.ConsultaIngresoEgreso))
                {
                    // Each income/expense answer is stored under the current cursor. When all
                    // answers are in, the book is written and the step becomes
                    // VisorFacturasGeneral.
                    AddResponseVisorERJSONToCollection();
                }

                // General viewer answer. Its handler ends with LogOut, which sets the LogOut step
                // before the switch below runs.
                if (e.Url.AbsoluteUri.StartsWith("https://ptscvisorcfdi.clouda.sat.gob.mx/Bridge/ConsultaIngreso/?rfc="))
                {

                    CreateOrUpdateDataVisorGeneralBook();
                   
                }
                    
                Wait(1);

                // Dispatches on the step, which a handler above may have just changed.
                switch (CurrentStep)
                {
                    case Steps.InitialPage:
                        callback?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING", MssgGral = "Por favor espere...", MssgDet = $"Redireccionado a eFirma..." });
                        PerformInitialStep();
                        break;
                    case Steps.FielLogin:
                        callback?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING", MssgGral = "Por favor espere...", MssgDet = $"Cargando Pag. eFirma..." });
                        PerformLoginByFiel();                        
                        break;
                    // Reached on the page that follows the eFirma login, once PerformLoginByFiel
                    // has set this step.
                    case Steps.RFCAmpliado:
                        callback?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING", MssgGral = "Por favor espere...", MssgDet = $"Consultando info del RFC Ampliado ({RFC})..." });
                        GetDataRFCAmpliadoEndpoint();
                        break;
                    case Steps.RegimenesDelVisor:
                        callback?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING", MssgGral = "Por favor espere...", MssgDet = $"Consultando reglas del Visor..." });
                        GetDataGlobalRulesEndpoint();
                        break;
                    case Steps.VisorFacturasSimplificado:
                        // The query is sent first so the progress text below names the rule just
                        // requested. With the cursor below 0, nothing is sent.
                        GetDataVisorEREndpoint();
                        callback?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING", MssgGral = "Por favor espere...", MssgDet = $"Consultando" + (QueringVisor == null ? "" : $": {QueringVisor}") });
                        break;
                    case Steps.VisorFacturasGeneral:
                        callback?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING", MssgGral = "Por favor espere...", MssgDet = $"Consultando Visor General" });
                        // Always asks for ejercicio=0; the year filter is applied later, when the
                        // answer is read.
                        HideWebBrowser.Navigate("https://ptscvisorcfdi.clouda.sat.gob.mx/Bridge/ConsultaIngreso/?rfc=" + RFC + "&ejercicio=0");
                        break;                                            
                    case Steps.LogOut:
                        callback?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING", MssgGral = "Por favor espere...", MssgDet = $"Cerrando sesión..." });
                        // Finishes the run through ProcessFinished.
                        PerformLogOut();
                        break;
                }
            }
            catch (Exception ex)
            {
                // A failed step first finishes the run and then records the message. The data
                // handlers have already navigated to logout before rethrowing.
                PerformLogOut();
                ProcessError(String.Format("SATWebBrowser_DocumentCompleted: {0}", ex.Message));
            }
        }
        #endregion /[ </SATWebBrowser_DocumentCompleted> ]

        #region [ <GetDataRFCAmpliadoEndpoint> ]
        /// <summary>
        /// Requests the extended RFC data. The URL carries CLS_Funciones.ComputeMD5 of the RFC, a
        /// "|" and the RFC itself. Passing post data makes WebBrowser.Navigate send a POST, and the
        /// one-byte "@" body and JSON header go with it.
        /// </summary>
        public void GetDataRFCAmpliadoEndpoint()
        {
            HideWebBrowser.Navigate($"{Endpoints.RFCAmpliado}{new CLS_Funciones().ComputeMD5(RFC)}|{RFC}", "", Encoding.UTF8.GetBytes("@"), "Content-Type: application/json; charset=utf-8\r\n");
        }
        #endregion /[ </GetDataRFCAmpliadoEndpoint> ]

        #region [ <AddResponseRFCAmpliadoToCollection> ]
        /// <summary>
        /// Reads the extended RFC answer and keeps its regime keys. Whitespace-only, literal "null"
        /// and access-denied bodies are rejected before parsing.
        /// </summary>
        public void AddResponseRFCAmpliadoToCollection()
        {
            try
            {
                var bodyText = HideWebBrowser.Document.Body.OuterText;
                // ValidarRespuestas del endpoint
                if (string.IsNullOrEmpty(bodyText.Trim()) || bodyText == "null" || bodyText.Contains("Este rfc no cuenta con los permisos de acceso"))
                {
                    MensajeError = $"La respuesta del endpoint con la info ampliada es invalida para el RFC '{RFC}' solicitado";
                    throw (new Exception(MensajeError));
                }

                var dataObj = JsonConvert.DeserializeObject<CLS_RFCAmpliadoEndpointInfo>(bodyText);
                // An empty regime list is an error, because every later rule is repeated once per
                // regime key and would produce nothing.
                if (dataObj != null && dataObj.Regimenes.Count() != 0)
                {
                    // Numbers the keys by position. For example, keys K1 and K2 become {0:"K1",
                    // 1:"K2"}. This replaces the dictionary the constructor created.
                    RegimenesAmpliadoCollection = dataObj.Regimenes.Select(ra => ra.ClaveRegimen).ToList().Select((r, index) => new { index, r }).ToDictionary(r => r.index, r => r.r.ToString());
                }
                else
                {
                    MensajeError = $"La respuesta obtenida no contiene regimen(es) para el RFC '{RFC}' solicitado";
                    throw (new Exception(MensajeError));
                }

                // The switch in the same event then requests the viewer rules from ObtieneData.
                CurrentStep = Steps.RegimenesDelVisor;
                
            }
            catch(Exception ex)
            {
                // Navigates to the logout page and sets the LogOut step before the error leaves.
                // The next completed page, the logout, then runs the LogOut step.
                LogOut();
                throw (new Exception(String.Format("AddResponseRFCAmpliadoToCollection: {0}", ex.Message)));
            }
        }
        #endregion

        #region [ <GetDataRegimenesEndpoint> ]

        /// <summary>
        /// Posts to ObtieneRegimenes with the RFC passed through CLS_Funciones.GetDimStringSAT,
        /// using the same "@" body and JSON header as the other bridge requests.
        /// </summary>
        public void GetDataRegimenesEndpoint()
        {
            HideWebBrowser.Navigate($"{Endpoints.ObtieneRegimenes}{new CLS_Funciones().GetDimStringSAT(RFC)}", "", Encoding.UTF8.GetBytes("@"), "Content-Type: application/json; charset=utf-8\r\n");
        }
        #endregion

        #region [ <GenerateMasterRegimenFilters> ]
        public void GenerateMasterRegimenFilters()
        {
            try
            {
                var bodyText = HideWebBrowser.Document.Body.OuterText;
                // ValidarRespuestas del endpoint
                if (string.IsNullOrEmpty(bodyText) || bodyText == "null" || bodyText.Contains("Este rfc no cuenta con los permisos de acceso"))
                {
                    MensajeError = $"La respuesta del endpoint con las reglas del visor es invalido para el RFC '{RFC}' solicitado";
                    throw (new Exception(MensajeError));
                }

                var dataObj = JsonConvert.DeserializeObject<List<CLS_ObtieneRegimenesEndpointInfo>>(bodyText);
                if (dataObj == null || dataObj.Count == 0)
                {
                    MensajeError = $"Las reglas del visor no contiene ninguna regla para el RFC '{RFC}' solicitado";
                    throw (new Exception(MensajeError));
                }

                callback?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING", MssgGral = "Por favor espere...", MssgDet = "Generando reglas aplicables al visor..." });

                // Grouping on an anonymous type compares by value, so rules equal in all five
                // fields collapse to the first. FasePrecarga is cleared and is not part of the
                // key.
                RegimenesRulesData = dataObj
                    // Todos los regímenes - Remover repetidos
                    .Select(r => new CLS_ObtieneRegimenesEndpointInfo()
                    {
                        Id = r.Id,
                        Valor = r.Valor,
                        Activo = r.Activo,
                        Ejercicio = r.Ejercicio,
                        IngresoEgreso = r.IngresoEgreso,
                        FasePrecarga = null,
                    })
                   .GroupBy(r => new { r.Id, r.Valor, r.Activo, r.Ejercicio, r.IngresoEgreso })
                   .Select(r => r.FirstOrDefault())
                   .ToList();

                // Filtro por ejercicio
                if (Ejercicio == 0) RegimenesRulesData = RegimenesRulesData.Where(r => r.Activo).ToList();
                // Same year filter as the other rule lists: 0 keeps active rules, and a positive
                // year also requires that year.
                if (Ejercicio > 0) RegimenesRulesData = RegimenesRulesData.Where(r => r.Ejercicio == Ejercicio && r.Activo).ToList();

                // Si no existen filtros en el visor para el ejercicio específicado (por defecto.. cualquier otro dato siempre será 0) "Todos" mostrará el erorr.
                if (RulesGlobal == null || RulesGlobal.Count() == 0)
                {
                    MensajeError = $"El ejercicio {(Ejercicio == 0 ? "Todos" : Ejercicio.ToString())} no contiene filtros aplicables para ser consultado en el visor";
                    throw (new Exception(MensajeError));
                }

                // Búsqueda de reglas "Todos" agrupados por ejercicio e ingresos/egresos
                var rulesEgresos = RulesGlobal
                    .GroupBy(g => new { g.Ejercicio, g.IngresoEgreso })
                    .Select(g => new { g.Key, cnt = g.Count() })
                    .Where(g => g.cnt >= 2);

                // Regímenes Globales
                if (rulesEgresos != null && rulesEgresos.Count() > 0)
                {
                    foreach (var registry in rulesEgresos)
                    {
                        RegimenesRulesData.Add(new CLS_ObtieneRegimenesEndpointInfo()
                        {
                            Id = "",
                            Valor = "Todos",
                            Activo = true,
                            Ejercicio = registry.Key.Ejercicio,
                            IngresoEgreso = registry.Key.IngresoEgreso,
                            FasePrecarga = null,
                            
                        });
                    }
                }

                List<CLS_ObtieneRegimenesEndpointInfo> RegimenesOut = new List<CLS_ObtieneRegimenesEndpointInfo>();
                // Cross product. For example, 2 regime keys and 5 rules yield 10 entries, each
                // tagged with its key in RegimenIDC and with Valor trimmed.
                foreach (var item in RegimenesAmpliadoCollection)
                {
                    foreach (var ru in RegimenesRulesData)
                    {
                        RegimenesOut.Add(new CLS_ObtieneRegimenesEndpointInfo()
                        {
                            Id = ru.Id,
                            Valor = ru.Valor.Trim(),
                            Activo = ru.Activo,
                            Ejercicio = ru.Ejercicio,
                            IngresoEgreso = ru.IngresoEgreso,
                            RegimenIDC = item.Value,
                        });
                    }
                }
                // The per-key copies replace the deduplicated list.
                RegimenesRulesData = RegimenesOut;

                IndexRegimenRule = RulesGlobal.Count();
                CurrentStep = Steps.VisorFacturasSimplificado;
            }
            catch(Exception ex)
            {
                LogOut();
                throw (new Exception(String.Format("GenerateMasterRegimenFilters: {0}", ex.Message)));
            }
        }
        #endregion

        #region [ <GetDataGlobalRulesEndpoint> ]

        /// <summary>
        /// Posts to ObtieneData with the RFC passed through GetDimStringSAT.
        /// GenerateMasterRulesFilters reads the answer when that URL completes.
        /// </summary>
        public void GetDataGlobalRulesEndpoint()
        {
            HideWebBrowser.Navigate($"{Endpoints.ObtieneData}{new CLS_Funciones().GetDimStringSAT(RFC)}", "", Encoding.UTF8.GetBytes("@"), "Content-Type: application/json; charset=utf-8\r\n");
        }
        #endregion

        #region [ <GenerateMasterRulesFilters> ]
        /// <summary>
        /// Turns the ObtieneData answer into RulesGlobal. It deduplicates the regime,
        /// payment-method and PODEBI-mark rules and filters them by Ejercicio. For each RFC regime
        /// key, it keeps each regime rule that has both a matching payment-method rule and a
        /// matching mark rule.
        /// </summary>
        public void GenerateMasterRulesFilters()
        {
            try
            {
                var bodyText = HideWebBrowser.Document.Body.OuterText;
                // ValidarRespuestas del endpoint
                if (string.IsNullOrEmpty(bodyText) || bodyText == "null" || bodyText.Contains("Este rfc no cuenta con los permisos de acceso"))
                {
                    MensajeError = $"La respuesta del endpoint con las reglas del visor es invalido para el RFC '{RFC}' solicitado";
                    throw (new Exception(MensajeError));
                }

                callback?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING", MssgGral = "Por favor espere...", MssgDet = "Extrayendo reglas aplicables al visor..." });

                var dataObj = JsonConvert.DeserializeObject<CLS_ObtieneDataEndpointInfo>(bodyText);
                if (dataObj == null)
                {
                    MensajeError = $"Las reglas del visor no contiene ninguna regla para el RFC '{RFC}' solicitado";
                    throw (new Exception(MensajeError));
                }

                callback?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING", MssgGral = "Por favor espere...", MssgDet = "Generando reglas aplicables al visor..." });

                // Regime, payment-method and PODEBI-mark rule lists, all taken from the single
                // ObtieneData answer.
                var rulesReg = dataObj.Regimenes;
                var rulesMetPago = dataObj.MetodosPago;
                var rulesMarcas = dataObj.MarcasPODEBI;
                               
                // Rules equal in all seven key fields collapse to the first one. FasePrecarga is
                // cleared before grouping.
                rulesReg = rulesReg
                    // Todos los regímenes - Remover repetidos
                    .Select(r => new CLS_RuleRegimenes()
                    {
                        Id = r.Id,
                        Valor = r.Valor,
                        Activo = r.Activo,
                        Ejercicio = r.Ejercicio,
                        IngresoEgreso = r.IngresoEgreso,
                        FasePrecarga = null,
                        MetodoPago = r.MetodoPago,
                        MarcaPODEBI = r.MarcaPODEBI,
                    })
                   .GroupBy(r => new { r.Id, r.Valor, r.Activo, r.Ejercicio, r.IngresoEgreso, r.MetodoPago, r.MarcaPODEBI })
                   .Select(r => r.FirstOrDefault())
                   .ToList();

                // Valor is cleared and left out of the key, so payment-method rules that differ
                // only in Valor collapse into one.
                rulesMetPago = rulesMetPago
                    .Select(r => new CLS_RuleMetodosPago()
                    {
                        Id = r.Id,
                        Valor = null,
                        Activo = r.Activo,
                        Ejercicio = r.Ejercicio,
                        IngresoEgreso = r.IngresoEgreso,
                        FasePrecarga = null,
                        MetodoPago = r.MetodoPago,
                        MarcaPODEBI = r.MarcaPODEBI
                    })
                    // Agrupar
                    .GroupBy(r => new { r.Id, r.Activo, r.Ejercicio, r.IngresoEgreso, r.MetodoPago, r.MarcaPODEBI })
                   .Select(r => r.FirstOrDefault())
                   .ToList();

                // Same collapse for the PODEBI-mark rules.
                rulesMarcas = rulesMarcas
                    .Select(r => new CLS_RuleMarcasPODEBI()
                    {
                        Id = r.Id,
                        Valor = null,
                        Activo = r.Activo,
                        Ejercicio = r.Ejercicio,
                        IngresoEgreso = r.IngresoEgreso,
                        FasePrecarga = null,
                        MetodoPago = r.MetodoPago,
                        MarcaPODEBI = r.MarcaPODEBI
                    })
                    // Agrupar
                    .GroupBy(r => new { r.Id, r.Activo, r.Ejercicio, r.IngresoEgreso, r.MetodoPago, r.MarcaPODEBI })
                   .Select(r => r.FirstOrDefault())
                   .ToList();


                // Filtro por ejercicio
                if (Ejercicio == 0)
                {
                    // With Ejercicio 0, only active rules remain in each list.
                    rulesReg = rulesReg.Where(r => r.Activo).ToList();
                    rulesMetPago = rulesMetPago.Where(r => r.Activo).ToList();
                    rulesMarcas = rulesMarcas.Where(r => r.Activo).ToList();
                }
                if (Ejercicio > 0)
                {
                    // A positive year also requires that exact year in each list.
                    rulesReg = rulesReg.Where(r => r.Activo && r.Ejercicio == Ejercicio).ToList();
                    rulesMetPago = rulesMetPago.Where(r => r.Activo && r.Ejercicio == Ejercicio).ToList();
                    rulesMarcas = rulesMarcas.Where(r => r.Activo && r.Ejercicio == Ejercicio).ToList();
                }

                // Si no existen filtros en el visor para el ejercicio específicado (por defecto.. cualquier otro dato siempre será 0) "Todos" mostrará el erorr.
                if (rulesReg == null || rulesReg.Count() == 0)
                {
                    MensajeError = $"El ejercicio {(Ejercicio == 0 ? "Todos" : Ejercicio.ToString())} no contiene filtros de 'Regimenes' aplicables para ser consultado en el visor";
                    throw (new Exception(MensajeError));
                }

                if (rulesMetPago == null || rulesMetPago.Count() == 0)
                {
                    MensajeError = $"El ejercicio {(Ejercicio == 0 ? "Todos" : Ejercicio.ToString())} no contiene filtros de 'Métodos de Pago' aplicables para ser consultado en el visor";
                    throw (new Exception(MensajeError));
                }

                if (rulesMarcas == null || rulesMarcas.Count() == 0)
                {
                    MensajeError = $"El ejercicio {(Ejercicio == 0 ? "Todos" : Ejercicio.ToString())} no contiene filtros de 'Marcas PODEBI' aplicables para ser consultado en el visor";
                    throw (new Exception(MensajeError));
                }

                // contMet and contMar count the payment-method and mark rules that agree with a
                // regime rule on Id, Ejercicio, IngresoEgreso, MetodoPago and MarcaPODEBI. Both
                // counts must be at least 1 for the rule to be kept.
                int contMet = 0;
                int contMar = 0;


                // Rebuilt from scratch on each ObtieneData answer. For example, 2 regime keys and
                // 3 matched regime rules give 6 entries, ordered by key and then by rule.
                RulesGlobal = new List<CLS_RuleGlobal>();
                foreach (var regAmp in RegimenesAmpliadoCollection)
                {
                    foreach (var ruleReg in rulesReg)
                    {                        
                        contMet = rulesMetPago.Where(r => r.Id == ruleReg.Id && r.Ejercicio == ruleReg.Ejercicio && r.IngresoEgreso == ruleReg.IngresoEgreso && r.MetodoPago == ruleReg.MetodoPago && r.MarcaPODEBI == ruleReg.MarcaPODEBI).Count();
                        contMar = rulesMarcas.Where(r => r.Id == ruleReg.Id && r.Ejercicio == ruleReg.Ejercicio && r.IngresoEgreso == ruleReg.IngresoEgreso && r.MetodoPago == ruleReg.MetodoPago && r.MarcaPODEBI == ruleReg.MarcaPODEBI).Count();

                        if (contMet >= 1 && contMar >= 1)
                        {
                            RulesGlobal.Add(
                                new CLS_RuleGlobal()
                                {
                                    Id = ruleReg.Id,
                                    Valor = ruleReg.Valor.Trim(),
                                    Ejercicio = ruleReg.Ejercicio,
                                    IngresoEgreso = ruleReg.IngresoEgreso,
                                    RegimenIDC = regAmp.Value,
                                    MetodoPago = ruleReg.MetodoPago,
                                    MarcaPODEBI = ruleReg.MarcaPODEBI
                                });
                        }

                    }

                }

                // If no regime rule found a match, the run stops here instead of posting no
                // queries.
                if (RulesGlobal.Count() == 0)
                {
                    MensajeError = $"El ejercicio {(Ejercicio == 0 ? "Todos" : Ejercicio.ToString())} no contiene reglas aplicables para ser consultado en el visor";
                    throw (new Exception(MensajeError));
                }

                // The cursor starts one past the last index. GetDataVisorEREndpoint decrements
                // before use, so queries run from index Count-1 down to 0.
                IndexRulesGlobal = RulesGlobal.Count();

                // The switch in the same event then sends the first query.
                CurrentStep = Steps.VisorFacturasSimplificado;
            }
            catch (Exception ex)
            {
                // Same logout-then-rethrow path as the other data handlers.
                LogOut();
                throw (new Exception(String.Format("GenerateMasterRulesFilters: {0}", ex.Message)));
            }

        }
        #endregion

        /// <summary>
        /// Permite la obtención de la información del endpoint. Usa el número del índice para cada petición dependiendo de las peticiones que hayan sido creadas "en el visor".
        /// </summary>
        private void GetDataVisorEREndpoint()
        {
            try
            {
                // Decrements first, so with 3 rules the queries use indices 2, 1 and 0.
                // AddResponseVisorERJSONToCollection stores each answer under the value left here.
                IndexRulesGlobal--;
                
                if (IndexRulesGlobal > -1)
                {
                    // The rule's year, regime, key, short direction and CFDI-type codes, method
                    // and mark become the query fields. StringPostExtended supplies the body sent
                    // with the form-encoded header below.
                    var dataFactura = new PostDataVisoresSAT()
                    {
                        RFC = RFC,
                        Ejercicio = RulesGlobal[IndexRulesGlobal].Ejercicio.ToString(),
                        RegimenIDC = RulesGlobal[IndexRulesGlobal].RegimenIDC,
                        Regimen = RulesGlobal[IndexRulesGlobal].Id,
                        TipoFactura = RulesGlobal[IndexRulesGlobal].FacturaDireccionShort.ToString(),
                        TipoJSON = RulesGlobal[IndexRulesGlobal].CFDITipoShort.ToString(),
                        MetodoPago = RulesGlobal[IndexRulesGlobal].MetodoPago,
                        MarcaPODEBI = RulesGlobal[IndexRulesGlobal].MarcaPODEBI
                    };

                    // Kept for the progress message that DocumentCompleted fires right after this
                    // call.
                    QueringVisor = RulesGlobal[IndexRulesGlobal].QueringDescriptionShort;

                    HideWebBrowser.Navigate(Endpoints.ConsultaIngresoEgreso, "", Encoding.UTF8.GetBytes(dataFactura.StringPostExtended), "Content-Type: application/x-www-form-urlencoded\r\n");
                }
            }
            catch (Exception ex)
            {
                LogOut();
                throw (new Exception(String.Format("GetDataVisorEREndpoint: {0}", ex.Message)));
            }
        }

        #region [ <AddResponseVisorJSONToCollection> ]
        /// <summary>
        /// Same bookkeeping as AddResponseVisorERJSONToCollection, but keyed by IndexRegimenRule.
        /// </summary>
        protected void AddResponseVisorJSONToCollection()
        {
            var body = HideWebBrowser.Document.Body.OuterText;
            if (IndexRegimenRule > -1 && !string.IsNullOrEmpty(body.Trim()) && !body.Contains(InvalidResponse.NoAccessRFC) && body != InvalidResponse.Null)
            {
                VisorJSONCollection.Add(IndexRegimenRule, body);
                CurrentStep = Steps.VisorFacturasSimplificado;
            }
            else
            {
                RejectedResponsesVisorER++;
            }

            if (RulesGlobal.Count() - RejectedResponsesVisorER == VisorJSONCollection.Count)
            {
                CreateOrUpdateDataVisorBook();
            }
        }
        #endregion /[ </AddResponseVisorJSONToCollection> ]

        #region [ <AddResponseVisorERJSONToCollection> ]
        /// <summary>
        /// Stores one viewer answer under the current cursor, or counts it as rejected. Once stored
        /// plus rejected answers cover every rule, the book is written. For example: 6 rules, 1
        /// rejected, 5 stored.
        /// </summary>
        protected void AddResponseVisorERJSONToCollection()
        {
            var body = HideWebBrowser.Document.Body.OuterText;
            // The body is usable only when it is non-blank, is not the literal "null" and does not
            // contain the access-denied text.
            if (IndexRulesGlobal > -1 && !string.IsNullOrEmpty(body.Trim()) && !body.Contains(InvalidResponse.NoAccessRFC) && body != InvalidResponse.Null)
            {
                VisorJSONCollection.Add(IndexRulesGlobal, body);
                // Keeps the simplified-viewer step so the switch sends the next rule's query.
                CurrentStep = Steps.VisorFacturasSimplificado;
            }
            else
            {
                RejectedResponsesVisorER++;
            }

            // Checked after every answer, so the book is written on the answer that completes the
            // set. A rejected last answer also triggers it.
            if (RulesGlobal.Count() - RejectedResponsesVisorER == VisorJSONCollection.Count)
            {
                CreateOrUpdateDataVisorBook();
            }
        }
        #endregion /[ </AddResponseVisorERJSONToCollection> ]

        #region [ <CreateOrUpdateDataVisorBook> ]
        /// <summary>
        /// Crea o actualiza el libro de Visores SAT. Se manda llamar de forma automática cuando finaliza la consulta de visores.
        /// </summary>
        public void CreateOrUpdateDataVisorBook()
        {
            try
            {
                callback?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING", MssgGral = "Por favor espere...", MssgDet = "Cargando visores..." });

                // Both the rules and at least one stored answer are required. If every answer was
                // rejected, the run stops here.
                if (RulesGlobal == null || RulesGlobal.Count() == 0)
                {
                    MensajeError = $"No existe datos en las reglas del visor para crear o actualizar los registros del book";
                    throw (new Exception(MensajeError));
                }

                if (VisorJSONCollection == null || VisorJSONCollection.Count() == 0)
                {
                    MensajeError = $"No existe datos del visor para crear o actualizar los registros del book";
                    throw (new Exception(MensajeError));
                }

                // Opens the VisoresSAT_ENC header table with the NUM_DOC > 0 filter; its rows are
                // searched and added below.
                CLS_BookDataset _Book = new CLS_BookDataset("VisoresSAT_ENC", "NUM_DOC > 0");
                CLS_VisoresSATDataBAL VisoresSATDataBAL = new CLS_VisoresSATDataBAL();

                // Retorno de fecha de corte del endpoint (inicialmente sólo se recibía una, pero al implementar regímenes la fecha podía cambiar según el régimen ya que el requerimiento de negocio 
                // establece que cada régimen cambió su fecha a = Fecha de la última factura timbrada)
                List<DateTime?> FechasCorte = new List<DateTime?>();

                callback?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING", MssgGral = "Por favor espere...", MssgDet = "Importando visores..." });
                List<CLS_SetPeriodo> SetPeriodo = null;

                // Each entry's key is the RulesGlobal index of the rule that produced it. That
                // rule supplies the row's identifying columns.
                foreach (var dataER in VisorJSONCollection)
                {
                    // Amounts are parsed as decimal, so the totals deserialize without binary
                    // floating-point rounding.
                    VisorERData = JsonConvert.DeserializeObject<CLS_VisoresSATEndpointInfo>(dataER.Value, new JsonSerializerSettings() { FloatParseHandling = FloatParseHandling.Decimal });
                    FechasCorte.Add(VisorERData.Data.Factura.FechaCorte);

                    // FindAndSave receives the identifying fields of this viewer entry and, as a
                    // separate object, its cut-off and generation dates.
                    VisoresSATDataBAL.FindAndSave(
                        new CLS_VisoresSATDataInfo()
                        {
                            FacturaDireccion = RulesGlobal[dataER.Key].FacturaDireccionLong,
                            CFDITipo = RulesGlobal[dataER.Key].CFDITipoLong,
                            Regimen = RulesGlobal[dataER.Key].Valor,
                            Ejercicio = RulesGlobal[dataER.Key].Ejercicio,
                            VisorTipo = CLS_VisoresSATDataInfo.TipoVisorEnum.Completo.ToString(),
                            MetodoDePago = RulesGlobal[dataER.Key].MetodoPago,
                            ConLeyendaFiscalPODEBI = RulesGlobal[dataER.Key].MarcaPODEBI
                        },
                        new CLS_VisoresSATDataInfo()
                        {
                            FechaDeCorte = VisorERData.Data.Factura.FechaCorte,
                            FechaDeGeneracion = VisorERData.Data.Factura.FechaGeneracion
                        }
                    );

                    // Only the first year, first voucher type and first value set of each answer
                    // are read, and their periods become rows. An empty set makes First() throw,
                    // which ends the run through the catch.
                    SetPeriodo = VisorERData.Data.Factura.SetEjercicio.First().SetTipoComprobantes.First().SetValores.First().SetPeriodo;
                    // A row is identified by direction, CFDI type, regime, year, method, mark and
                    // period. A match is updated in place; otherwise a new row is added.
                    foreach (var setP in SetPeriodo)
                    {
                        // Retorno de los registros de la tabla del book (uno por cada periodo)
                        DataRow[] drVisoresSAT = _Book.HeaderTable.Select($"FACTURA_DIRECCION = '{RulesGlobal[dataER.Key].FacturaDireccionLong}' AND CFDI_TIPO = '{RulesGlobal[dataER.Key].CFDITipoLong}' AND REGIMEN = '{RulesGlobal[dataER.Key].Valor}' AND " +
                                                                                              $"EJERCICIO = {RulesGlobal[dataER.Key].Ejercicio} AND " +
                                                                                              $"METODO_DE_PAGO = '{RulesGlobal[dataER.Key].MetodoPago}' AND CON_LEYENDA_FISCAL_PODEBI = '{RulesGlobal[dataER.Key].MarcaPODEBI}' AND " +
                                                                                              $"PERIODO = '{setP.NombrePeriodo}'");
                        // Only the first matching row is updated, and missing sums are written as
                        // 0.
                        if (drVisoresSAT.Count() > 0)
                        {
                            // Progress text names the period and the rule's short description.
                            callback?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING", MssgGral = "Por favor espere...", MssgDet = $"Actualizando Visor ER {setP.NombrePeriodo}|{RulesGlobal[dataER.Key].QueringDescriptionShort}" });
                            // Actualizar si se encuentra algún registro
                            drVisoresSAT.First()["FACTURA_DIRECCION"] = RulesGlobal[dataER.Key].FacturaDireccionLong;
                            drVisoresSAT.First()["CFDI_TIPO"] = RulesGlobal[dataER.Key].CFDITipoLong;
                            drVisoresSAT.First()["REGIMEN"] = RulesGlobal[dataER.Key].Valor;
                            drVisoresSAT.First()["METODO_DE_PAGO"] = RulesGlobal[dataER.Key].MetodoPago;
                            drVisoresSAT.First()["CON_LEYENDA_FISCAL_PODEBI"] = RulesGlobal[dataER.Key].MarcaPODEBI;
                            drVisoresSAT.First()["EJERCICIO"] = RulesGlobal[dataER.Key].Ejercicio;
                            drVisoresSAT.First()["PERIODO"] = setP.NombrePeriodo;
                            drVisoresSAT.First()["CANCELADAS"] = setP.CFDICancelados;
                            drVisoresSAT.First()["VIGENTES"] = setP.CFDIVigentes;
                            drVisoresSAT.First()["CFDI_TOTAL"] = setP.CFDITotal;
                            drVisoresSAT.First()["INGRESOS_COBRADOS_SIN_IMPUESTOS"] = setP.SumIngCobSinImp ?? 0;
                            drVisoresSAT.First()["IMPORTE_PAGADO_SIN_IMPUESTOS"] = setP.SumImporPagSinImp ?? 0;
                            drVisoresSAT.First()["IMPORTE_PAGADO"] = setP.SumImportePagado ?? 0;
                            drVisoresSAT.First()["SUBTOTAL"] = setP.SumSubTotal ?? 0;
                            drVisoresSAT.First()["DESCUENTO"] = setP.SumDescuento ?? 0;
                            drVisoresSAT.First()["SUBTOTAL_NETO"] = setP.SumSubTotalNeto ?? 0;
                            drVisoresSAT.First()["TOTAL"] = setP.SumTotal ?? 0;
                            drVisoresSAT.First()["RET_ISR"] = setP.SumRetISR ?? 0;
                            drVisoresSAT.First()["RET_IVA"] = setP.SumRetIVA ?? 0;
                            drVisoresSAT.First()["RET_IEPS"] = setP.SumRetIEPS ?? 0;
                            drVisoresSAT.First()["RET_TOTAL"] = setP.SumRetTotal ?? 0;
                            drVisoresSAT.First()["TRAS_IVA_BASE_PODEBI"] = setP.SumTrasBaseIVAPODEBI ?? 0;
                            drVisoresSAT.First()["TRAS_IVA_BASE_NO_OBJETO"] = setP.SumTrasIVANoObjeto ?? 0;
                            drVisoresSAT.First()["TRAS_IVA_BASE_EXENTO"] = setP.SumTrasIVAExento ?? 0;
                            drVisoresSAT.First()["TRAS_IVA_BASE_0"] = setP.SumTrasIVATasaBase0 ?? 0;
                            drVisoresSAT.First()["TRAS_IVA_BASE_8"] = setP.SumTrasIVATasaBase08 ?? 0;
                            drVisoresSAT.First()["TRAS_IVA_BASE_16"] = setP.SumTrasIVATasaBase16 ?? 0;
                            drVisoresSAT.First()["TRAS_IVA_IMPUESTO_8"] = setP.SumTrasIVATasa08 ?? 0;
                            drVisoresSAT.First()["TRAS_IVA_IMPUESTO_16"] = setP.SumTrasIVATasa16 ?? 0;
                            drVisoresSAT.First()["TRAS_IVA"] = setP.SumTrasIVA ?? 0;
                            drVisoresSAT.First()["TRAS_IEPS_BASE"] = setP.SumTrasIEPSBase ?? 0;
                            drVisoresSAT.First()["TRAS_IEPS_IMPUESTO"] = setP.SumTrasIEPS ?? 0;
                            drVisoresSAT.First()["TRAS_TOTAL"] = setP.SumTrasTotal ?? 0;
                            // Creación si no se encuentra ningún registro que coincida
                        }
                        else
                        {
                            callback?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING", MssgGral = "Por favor espere...", MssgDet = $"Guardando Visor ER {setP.NombrePeriodo}|{RulesGlobal[dataER.Key].QueringDescriptionShort}" });
                            var newRow = _Book.HeaderTable.NewRow();

                            newRow["FACTURA_DIRECCION"] = RulesGlobal[dataER.Key].FacturaDireccionLong;
                            newRow["CFDI_TIPO"] = RulesGlobal[dataER.Key].CFDITipoLong;
                            newRow["REGIMEN"] = RulesGlobal[dataER.Key].Valor;
                            newRow["METODO_DE_PAGO"] = RulesGlobal[dataER.Key].MetodoPago;
                            newRow["CON_LEYENDA_FISCAL_PODEBI"] = RulesGlobal[dataER.Key].MarcaPODEBI;
                            newRow["EJERCICIO"] = RulesGlobal[dataER.Key].Ejercicio;
                            newRow["PERIODO"] = setP.NombrePeriodo;
                            newRow["CANCELADAS"] = setP.CFDICancelados;
                            newRow["VIGENTES"] = setP.CFDIVigentes;
                            newRow["CFDI_TOTAL"] = setP.CFDITotal;
                            newRow["INGRESOS_COBRADOS_SIN_IMPUESTOS"] = setP.SumIngCobSinImp ?? 0;
                            newRow["IMPORTE_PAGADO_SIN_IMPUESTOS"] = setP.SumImporPagSinImp ?? 0;
                            newRow["IMPORTE_PAGADO"] = setP.SumImportePagado ?? 0;
                            newRow["SUBTOTAL"] = setP.SumSubTotal ?? 0;
                            newRow["DESCUENTO"] = setP.SumDescuento ?? 0;
                            newRow["SUBTOTAL_NETO"] = setP.SumSubTotalNeto ?? 0;
                            newRow["TOTAL"] = setP.SumTotal ?? 0;
                            newRow["RET_ISR"] = setP.SumRetISR ?? 0;
                            newRow["RET_IVA"] = setP.SumRetIVA ?? 0;
                            newRow["RET_IEPS"] = setP.SumRetIEPS ?? 0;
                            newRow["RET_TOTAL"] = setP.SumRetTotal ?? 0;
                            newRow["TRAS_IVA_BASE_PODEBI"] = setP.SumTrasBaseIVAPODEBI ?? 0;
                            newRow["TRAS_IVA_BASE_NO_OBJETO"] = setP.SumTrasIVANoObjeto ?? 0;
                            newRow["TRAS_IVA_BASE_EXENTO"] = setP.SumTrasIVAExento ?? 0;
                            newRow["TRAS_IVA_BASE_0"] = setP.SumTrasIVATasaBase0 ?? 0;
                            newRow["TRAS_IVA_BASE_8"] = setP.SumTrasIVATasaBase08 ?? 0;
                            newRow["TRAS_IVA_BASE_16"] = setP.SumTrasIVATasaBase16 ?? 0;
                            newRow["TRAS_IVA_IMPUESTO_8"] = setP.SumTrasIVATasa08 ?? 0;
                            newRow["TRAS_IVA_IMPUESTO_16"] = setP.SumTrasIVATasa16 ?? 0;
                            newRow["TRAS_IVA"] = setP.SumTrasIVA ?? 0;
                            newRow["TRAS_IEPS_BASE"] = setP.SumTrasIEPSBase ?? 0;
                            newRow["TRAS_IEPS_IMPUESTO"] = setP.SumTrasIEPS ?? 0;
                            newRow["TRAS_TOTAL"] = setP.SumTrasTotal ?? 0;

                            // The new row joins the header table and is persisted by the Update
                            // below.
                            _Book.HeaderTable.Rows.Add(newRow);
                        }
                        // Clearing these does not stop the loop, which already holds its
                        // enumerator and reads only RulesGlobal and setP.
                        VisorERData = null;
                        SetPeriodo = null;
                        // The book is saved after every period, not once per answer.
                        _Book.Update();
                    }
                }

                CLS_VisoresSATBAL VisoresSATBAL = new CLS_VisoresSATBAL();
                // Stores the earliest cut-off date among the answers. Null sorts first in OrderBy,
                // so any missing date makes this DateTime.MinValue.
                VisoresSATBAL.SetVarEnvLastUpdate(FechasCorte.OrderBy(f => f).First() ?? DateTime.MinValue);
                // The switch in the same event then requests the general viewer.
                CurrentStep = Steps.VisorFacturasGeneral;
            }
            catch (Exception ex)
            {
                // Navigates to logout before the error is rethrown.
                LogOut();
                throw (new Exception(String.Format("CreateOrUpdateDataVisorBook: {0}", ex.Message)));
            }
        }
        #endregion /[ </CreateOrUpdateDataVisorBook> ]

        #region [ <CreateOrUpdateDataVisorGeneralBook> ]
        /// <summary>
        /// Crea o actualiza el libro del Visor General. Se manda llamar de forma automática cuando finaliza la consulta del visor general.
        /// </summary>
        private void CreateOrUpdateDataVisorGeneralBook()
        {
            try
            {
                // Opens the VisorIngresoPortalSAT header table, whose rows are looked up by
                // EJERCICIO and PERIODO.
                CLS_BookDataset BookVisorIngresos = new CLS_BookDataset("VisorIngresoPortalSAT", "NUM_DOC > 0");
                callback?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING", MssgGral = "Por favor espere...", MssgDet = "Cargando Visor General..." });             

                CLS_VisoresSATDataBAL VisoresSATDataBAL = new CLS_VisoresSATDataBAL();
                CLS_VisorPortalSATBAL VisorPortalSATBAL = new CLS_VisorPortalSATBAL();

                // The general viewer answer is the page body; amounts are parsed as decimal.
                CLS_RootJsonInfo ouput = JsonConvert.DeserializeObject<CLS_RootJsonInfo>(HideWebBrowser.Document.Body.OuterText, new JsonSerializerSettings() { FloatParseHandling = FloatParseHandling.Decimal });

                // With no body data or no ingresos list nothing is written, but the run still logs
                // out below.
                if (ouput != null && ouput.ingresos != null)
                {
                    callback?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING", MssgGral = "Por favor espere...", MssgDet = "Importando Visor General..." });

                    List<CLS_EjercicioEinfo> EjerciciosEnum = new List<CLS_EjercicioEinfo>();

                    foreach (var ingreso in ouput.ingresos)
                    {
                        // When a specific year is requested and this entry lacks it, the entry
                        // is skipped; later entries are still read.
                        if (ingreso.setEjercicio.FindAll(x => x.ejercicio == Ejercicio.ToString()).Count == 0 && Ejercicio > 0) continue;

                        // Takes all years of the entry, narrowed to the requested one when
                        // Ejercicio is positive. For example, Ejercicio Y leaves only the years
                        // whose text equals Y.
                        EjerciciosEnum = ingreso.setEjercicio;
                        if (Ejercicio > 0) EjerciciosEnum = ingreso.setEjercicio.FindAll(x => x.ejercicio == Ejercicio.ToString());

                        // Called once per entry, in the order the entries arrive.
                        VisorPortalSATBAL.SetVarEnvLastUpdate(ingreso.fechaCorte);

                        foreach (var ejercicio in EjerciciosEnum)
                        {
                            // A year that fails to parse becomes 0 and is used as 0 for the saved
                            // entry and the row lookup.
                            int ejercicioInt = 0;
                            int.TryParse(ejercicio.ejercicio, out ejercicioInt);

                            VisoresSATDataBAL.FindAndSave(
                                    new CLS_VisoresSATDataInfo()
                                    {
                                        FacturaDireccion = CLS_VisoresSATDataInfo.FacturaDireccionEnum.Total.ToString(),
                                        CFDITipo = CLS_VisoresSATDataInfo.CFDITipoEnum.Todos.ToString(),
                                        Regimen = "Todos",
                                        Ejercicio = ejercicioInt,
                                        VisorTipo = CLS_VisoresSATDataInfo.TipoVisorEnum.General.ToString(),
                                        MetodoDePago = null,
                                        ConLeyendaFiscalPODEBI = null
                                    },
                                    new CLS_VisoresSATDataInfo()
                                    {
                                        FechaDeCorte = ingreso.fechaCorte,
                                        FechaDeGeneracion = null
                                    }
                            );

                            foreach (var period in ejercicio.setPeriodo)
                            {
                                DataRow[] row_List = new DataRow[] { };
                                // The lookup compares EJERCICIO against the parsed year as a
                                // quoted value and PERIODO by name.
                                row_List = BookVisorIngresos.HeaderTable.Select($"EJERCICIO = '{ejercicioInt}' AND PERIODO = '{period.namePeriodo}'");
                                if (row_List.Count() > 0)
                                {
                                    callback?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING", MssgGral = "Por favor espere...", MssgDet = $"Actualizando Visor General {ejercicioInt}|{period.namePeriodo}..." });
                                    // Actualizar si se encuentra algún registro
                                    row_List[0]["VIGENTES"] = period.cfdiVigentes;
                                    row_List[0]["CANCELADOS"] = period.cfdiCancelados;
                                    row_List[0]["TOTAL"] = period.cfdiTotal;
                                    row_List[0]["TOTAL_MONETARIO"] = period.sumTotal;
                                    row_List[0]["SUBTOTAL"] = period.sumSubTotal;
                                    row_List[0]["DESCUENTO"] = period.sumDescuento;
                                    row_List[0]["RET_ISR"] = period.sumRetISR;
                                    row_List[0]["RET_IVA"] = period.sumRetIVA;
                                    row_List[0]["RET_IEPS"] = period.sumRetIEPS;
                                    row_List[0]["RET_TOTAL"] = period.sumRetTotal;
                                    row_List[0]["TRAS_IVA"] = period.sumTrasIVA;
                                    row_List[0]["TRAS_IEPS"] = period.sumTrasIEPS;
                                    row_List[0]["TRAS_TOTAL"] = period.sumTrasTotal;
                                }
                                else
                                {
                                    callback?.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING", MssgGral = "Por favor espere...", MssgDet = $"Guardando Visor General {ejercicioInt}|{period.namePeriodo}..." });
                                    var newRow = BookVisorIngresos.HeaderTable.NewRow();

                                    newRow["PERIODO"] = period.namePeriodo;
                                    // New rows take the year as the received text, while the
                                    // lookup above uses the parsed number.
                                    newRow["EJERCICIO"] = ejercicio.ejercicio;
                                    newRow["VIGENTES"] = period.cfdiVigentes;
                                    newRow["CANCELADOS"] = period.cfdiCancelados;
                                    newRow["TOTAL"] = period.cfdiTotal;
                                    newRow["SUBTOTAL"] = period.sumSubTotal;
                                    newRow["DESCUENTO"] = period.sumDescuento;
                                    newRow["TOTAL_MONETARIO"] = period.sumTotal;
                                    newRow["RET_ISR"] = period.sumRetISR;
                                    newRow["RET_IVA"] = period.sumRetIVA;
                                    newRow["RET_IEPS"] = period.sumRetIEPS;
                                    newRow["RET_TOTAL"] = period.sumRetTotal;
                                    newRow["TRAS_IVA"] = period.sumTrasIVA;
                                    newRow["TRAS_IEPS"] = period.sumTrasIEPS;
                                    newRow["TRAS_TOTAL"] = period.sumTrasTotal;
                                    BookVisorIngresos.HeaderTable.Rows.Add(newRow);
                                }
                            }
                            // Saved once per year, after all of its periods.
                            BookVisorIngresos.Update();
                        }
                    }

                }

                // Normal end. It navigates to logout and sets the LogOut step, so the switch in
                // the same event finishes the run.
                LogOut();

            }
            catch (Exception ex)
            {
                // This catch does not call LogOut. The rethrown message carries the stack trace,
                // and the DocumentCompleted catch then finishes the run.
                throw (new Exception("CreateOrUpdateDataVisorGeneralBook: " + ex.Message + "\n" + ex.StackTrace));
            }
        }
        #endregion /[ </CreateOrUpdateDataVisorGeneralBook> ]


        #region [ <PerformInitialStep> ]
        /// <summary>
        /// Injects a script function that sends the page to the relative eFirma login path and
        /// calls it. This moves the browser from the CIEC login page to the e-signature page.
        /// </summary>
        private void PerformInitialStep()
        {
            try
            {
                HtmlElement script = HideWebBrowser.Document.CreateElement("script");
                mshtml.IHTMLScriptElement element = (mshtml.IHTMLScriptElement)script.DomElement;
                element.type = "text/javascript";
                element.text = "function OpenEFirma() {document.location.href='/nidp/app/login?id=fiel&sid=0&option=credential&sid=0'}";
                HtmlElement head = HideWebBrowser.Document.GetElementsByTagName("head")[0];
                head.AppendChild(script);
                HideWebBrowser.Document.InvokeScript("OpenEFirma");

                // The next load must start with the eFirma login link to be handled.
                CurrentStep = Steps.FielLogin;
            }
            catch (Exception ex)
            {
                throw (new Exception(String.Format("PerformInitialStep: {0}", ex.Message)));
            }
        }
        #endregion

        #region [ <PerformLoginByFiel> ]
        /// <summary>
        /// On a page showing a not-found or unreachable text, the viewer root is reloaded and the
        /// flow restarts at InitialPage. The count is checked before it is raised, so after 5
        /// retries the sixth such page throws.
        /// </summary>
        private void PerformLoginByFiel()
        {
            try
            {
                if (HideWebBrowser.Document.Body.InnerText.Contains("File or directory not found.") || HideWebBrowser.Document.Body.InnerText.Contains("Can’t reach this page"))
                {
                    if (LoginAttempts >= 5)
                    {
                        throw new Exception("No se logro iniciar sesión, el portal del sat no responde.");
                    }
                    LoginAttempts++;
                    HideWebBrowser.Navigate(Links.VisorRoot);
                    CurrentStep = Steps.InitialPage;
                    return;
                }
                // A good load resets the retry count before the e-signature login runs.
                LoginAttempts = 0;
                // After EFirmaLogin the step becomes RFCAmpliado, so the next completed page
                // requests the extended RFC data.
                this.EFirmaLogin(callback);
                CurrentStep = Steps.RFCAmpliado;
            }
            catch (Exception ex)
            {
                throw (new Exception(String.Format("PerformLoginByFiel: {0}", ex.Message)));
            }
        }
        #endregion

        #region [ <PerformLogOut> ]
        /// <summary>
        /// Ends the run through ProcessFinished without navigating anywhere.
        /// </summary>
        public void PerformLogOut()
        {

            ProcessFinished();
        }
        #endregion

        #region [ <LogOut> ]

        /// <summary>
        /// Shared path for failures and for the normal end. It calls DownloadCerKey with the stored
        /// config, pauses, navigates to the logout page and pauses again. It then sets the LogOut
        /// step so the next dispatch finishes the run.
        /// </summary>
        private void LogOut()
        {
            DownloadCerKey(FielConfig);
            Wait(1);
            HideWebBrowser.Navigate(Links.LogOut);
            Wait(3);
            
            CurrentStep = Steps.LogOut;            
        }
        #endregion
    }
}
