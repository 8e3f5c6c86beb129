/*
 * Routes an option key to the screen, report or background job that handles it. The single Options
 * override switches on base.OptionKey and reads base.ParameterList, a list of positional string
 * parameters. For most keys it either forwards that list to a perform helper, or builds a form,
 * copies selected entries onto its properties and shows it through performForm or ShowDialog. Many
 * keys call VerifySelectProject with the same list before the action. Flags are compared against
 * "1", counts go through Convert.ToInt16 or Convert.ToInt32, and some forms look for the text
 * AUTOSTART anywhere in the list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Web;
using System.Management;
using System.ServiceModel.Channels;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.Grid;
using LORVAVEX.PROCNASA;
using static LORVAVEX.PROCNASA.GLOBAL;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.ReportForms;
using LORVAVEX.MINETRA.Satelites.Guardata.WinForms;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.Paper;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Paper;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.SATProcess;
using DevExpress.XtraTab;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.SATWSProcess;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.SATWSProcess;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.ERP;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.ERP;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.SATProcess;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.ERP;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.SATWSProcess;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.FenreVik;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.CatalogosCFDI;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.Utilerias;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.Dalnolio;


namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Classes
{
    public partial class CLS_Execute : CLS_BaseWinFormsExecute
    {
        /// <summary>
        /// Dispatches on base.OptionKey and reads base.ParameterList, so the base class must have
        /// set both before this runs. Each case does one of three things: it calls one helper, it
        /// builds a form and sets properties from positional entries, or it calls an import or
        /// data-layer class directly. Several keys share a case and run identical code. A key that
        /// matches no case reaches default and returns silently.
        /// </summary>
        public override void Options(string option_key)
        {
            // The whole switch sits inside one try, so a failure in any helper, form constructor
            // or parameter conversion reaches the single handler at the end. For example,
            // Convert.ToInt32("abc") under ANBN surfaces as a new exception whose message is
            // "Options: " followed by the FormatException text.
            try
            {
                // C# switch sections share one declaration space, so the locals created inside
                // cases need distinct names (form_anai2, form, form_anfe, f, form700010 and so
                // on). Reusing a name in a later case would not compile.
                switch (base.OptionKey)
                {
                    case "ANAA":
                        performBrwoser();
                        break;

                    // ANAB and ANAB3 forward the whole list, which may be null, to their helpers,
                    // while ANAB2 takes nothing. Any null or length check is left to the called
                    // method.
                    case "ANAB":
                        performComprobantesImportados_Generico(base.ParameterList);
                        break;
                    case "ANAB2":
                        performComprobantesImportados2();
                        break;
                    case "ANAB3":
                        performComprobantesImportados_Impuestos(base.ParameterList);
                        break;
                    case "ANAC":
                        this.PerformCompanyConfig();
                        break;
                    case "ANAD":
                        performGeneralConfig();
                        break;
                    case "ANAE":
                        this.PerformBookVerification(base.ParameterList);
                        break;
                    case "ANAF":
                        performBitacora();
                        break;
                    case "ANAG":
                        performChartForm();
                        break;
                    // Only a null list maps to performImportXML(null). A list that exists but is
                    // empty still reaches ParameterList[0] and throws ArgumentOutOfRangeException,
                    // which the catch rewraps. With ["x","y"], "x" is passed on and later entries
                    // are ignored.
                    case "ANAH":
                        if (base.ParameterList != null)
                        {
                            performImportXML(base.ParameterList[0]);
                        }
                        else
                        {
                            performImportXML(null);
                        }
                        break;
                    // Keys of this shape create a fresh form instance on every call and hand it
                    // straight to performForm, with no parameters applied.
                    case "ANAI":
                        this.performForm(new xANR110014());
                        break;
                    // VerifySelectProject runs before the form is built. The connection string is
                    // assigned from CONFIG.SystemConnectionString before performForm receives the
                    // form, so both steps are in place when the form is handed over.
                    case "ANAI2":
                        this.VerifySelectProject(base.ParameterList);
                        xANR110015 form_anai2 = new xANR110015();
                        form_anai2.StringConnection = CONFIG.SystemConnectionString;
                        // Parameter 0 set to "1" turns on automatic mail. Parameter 1 must be a
                        // whole number of days, for example "7" gives NumeroDias = 7. An empty
                        // string leaves the form's default in place, and any other non-numeric
                        // text throws.
                        if (base.ParameterList != null && base.ParameterList.Count > 1)
                        {
                            // Both entries are read only when the list has at least two. A
                            // single-entry list such as ["1"] leaves sendMailAuto and NumeroDias
                            // at the form's defaults, and extra entries beyond the second are
                            // ignored.
                            if (base.ParameterList[0] == "1")
                                form_anai2.sendMailAuto = true;
                            if (base.ParameterList[1] != string.Empty)
                                form_anai2.NumeroDias = Convert.ToInt32(base.ParameterList[1]);
                            
                        }
                        this.performForm(form_anai2);
                        break;
                    case "ANAI3":
                        this.performForm(new xANR110314());
                        break;
                    case "ANAJ":
                        performBitacoraCompany();
                        break;
                    case "ANAK":
                        performSuppliers();
                        break;
                    case "ANAM":
                        performClients();
                        break;
                    case "ANAN":
                        performProducts();
                        break;
                    // The key contains the character Ñ, so the caller's string must carry that
                    // exact character. A plain N, or a different Unicode normalization of the same
                    // letter, does not match.
                    case "ANAÑ":
                        performSupplierProducts();
                        break;
                    case "ANAO":
                        performTrabajadorProducts();
                        break;
                    case "ANAP":
                        performTrabajador();
                        break;
                    case "ANAQ":
                        perform500Plus();
                        break;
                    // perform500PlusFechas takes seven positional values. A null list sends seven
                    // nulls. A non-null list must hold at least seven entries, because indexes 0
                    // through 6 are read unconditionally; a five-entry list throws at index 5
                    // before the helper is called.
                    case "ANAQ2":
                        if (base.ParameterList != null)
                        {
                            perform500PlusFechas(base.ParameterList[0], base.ParameterList[1], base.ParameterList[2], base.ParameterList[3], base.ParameterList[4], base.ParameterList[5], base.ParameterList[6]);
                        }
                        else
                        {
                            perform500PlusFechas(null, null, null, null, null, null, null);
                        }
                        break;
                    case "ANAR":
                        performCube();
                        break;
                    case "ANAS":
                        performClientes8020();
                        break;
                    case "ANAT":
                        performProveedores8020();
                        break;
                    case "ANAU":
                        performVentas();
                        break;
                    case "ANAV":
                        performCompras();
                        break;
                    case "ANAW":
                        this.performIngresoVsEgreso();
                        break;
                    case "ANAX":
                        this.performVentasProductos();
                        break;
                    case "ANAY":
                        this.performComprasProductos();
                        break;
                    // Indexes the list with no null or count check, so a missing or empty list
                    // throws and is rewrapped by the catch. Only the first entry is passed on.
                    case "ANAZ":
                        this.performComprobante(base.ParameterList[0]);
                        break;
                    case "ANBA":
                        
                        break;
                    case "ANBB":
                        this.performProductosAnual();
                        break;
                    case "ANBC":
                        this.performClientProductSubset();
                        break;
                    case "ANBD":
                        this.performSupplierProductSubset();
                        break;
                    case "ANBE":
                        this.performImportarPolizas();
                        break;
                    case "ANBF":
                        this.PerformConfigFIEL();
                        break;
                    case "xANC220010":
                        this.PerformMenuRestricciones();
                        break;
                    // Reads four positional entries with no count check, so the call needs a list
                    // of at least four. Entries after the fourth are ignored.
                    case "SavePDF":
                        this.PerformSavePDF(base.ParameterList[0], base.ParameterList[1], base.ParameterList[2], base.ParameterList[3]);
                        break;
                    case "CANBG":
                        this.PerformMenuConfPaper();
                        break;
                    case "CANBH":
                        this.PerformMenuReportesPaper();
                        break;
                    case "CANBI":
                        this.PerformMenuFiltrosPaper();
                        break;
                    // With a null list, this key and CANBK below do nothing at all. With a
                    // non-null list, the first entry must exist, or the index throws.
                    case "CANBJ":
                        if (base.ParameterList != null)
                        {
                            this.PerformMenuImportacionB2BPaper(base.ParameterList[0]);
                        }
                        break;
                    case "CANBK":
                        if (base.ParameterList != null)
                        {
                            this.PerformMenuImportacionPaper(base.ParameterList[0]);
                        }
                        break;
                    case "CANBL":
                        this.PerformBookVerificationPaper();
                        break;
                    case "CANBM":
                        this.PerformConfAutomatica();
                        break;
                    case "ANBH":
                        PerformAsignarClavesProductosSinClasificar();
                        break;
                    case "CANBN":
                        PerformFitrosNuevos();
                        break;
                    case "CANBO":
                        PerformMenuImportarExcelPaper();
                        break;
                    // Same pattern as CANBJ: a null list skips the call, and otherwise the first
                    // entry is passed on.
                    case "ANBG":
                        if (base.ParameterList != null)
                        {
                            PerformNominaXTrabajador(base.ParameterList[0]);
                        }
                        break;
                    // Mirrors ANAH: null becomes performImportTXT(null), while an empty non-null
                    // list throws on index 0.
                    case "ANBI":
                        if (base.ParameterList != null)
                        {
                            performImportTXT(base.ParameterList[0]);
                        }
                        else
                        {
                            performImportTXT(null);
                        }
                        break;
                    case "CANBP":
                        this.ExecuteProjectSwitchForm();
                        break;
                    case "CANBQ":
                        this.PerformPlantillasPaper();
                        break;
                    case "ANBJ":
                        this.PerformUpdatePaymentId();
                        break;
                    case "ANBK":
                        this.PerformReporteResultados();
                        break;
                    // The project check and PerformSATProcess receive the same list. In every case
                    // that pairs them, the check comes first.
                    case "ANBL":
                        this.VerifySelectProject(base.ParameterList);
                        this.PerformSATProcess(base.ParameterList);
                        break;
                    // Requires at least one entry, which must parse as Int32; for example "15"
                    // becomes 15. The integer is passed to the CLS_DownloadCFDIs constructor and
                    // nothing further is called here. A null or empty list skips the construction
                    // entirely.
                    case "ANBM":
                        this.VerifySelectProject(base.ParameterList);
                        if (base.ParameterList != null)
                        {
                            if (base.ParameterList.Count > 0)
                            {
                                CLS_DownloadCFDIs anbm = new CLS_DownloadCFDIs(Convert.ToInt32(base.ParameterList[0]));
                            }

                        }
                        break;
                    // Needs two integer entries, converted in order and passed to ImportWeb on a
                    // controller built with CONFIG.SystemConnectionString; ["3","7"] gives
                    // ImportWeb(3, 7). With only one entry, nothing is imported and no message is
                    // shown.
                    case "ANBN":
                        this.VerifySelectProject(base.ParameterList);
                        if (base.ParameterList != null)
                        {
                            if (base.ParameterList.Count > 1)
                            {
                                CLS_ImportarCFDISATv2 ControllerImportarSAT = new CLS_ImportarCFDISATv2(CONFIG.SystemConnectionString);
                                ControllerImportarSAT.ImportWeb(Convert.ToInt32(base.ParameterList[0]), Convert.ToInt32(base.ParameterList[1]));

                            }
                        }
                        break;
                    // Same two-integer contract as ANBN, passed to PerformShowImportResults. Fewer
                    // than two entries means no call.
                    case "ANBO":
                        this.VerifySelectProject(base.ParameterList);
                        if (base.ParameterList != null)
                        {
                            if (base.ParameterList.Count > 1)
                                PerformShowImportResults(Convert.ToInt32(base.ParameterList[0]), Convert.ToInt32(base.ParameterList[1]));
                        }
                        break;
                    // Needs one entry, which is passed on as text without conversion.
                    case "ANBP":
                        this.VerifySelectProject(base.ParameterList);
                        if (base.ParameterList != null)
                        {
                            if (base.ParameterList.Count > 0)
                                PerformShowCancelledResults(base.ParameterList[0].ToString());
                        }
                        break;
                    case "CANBR":
                        this.PerformBandejaCorreosPaper();
                        break;
                    // ANBQ, ANBQ_TEST and ANBQI call the same method and differ only in its two
                    // boolean arguments: (false, false), (true, false) and (false, true)
                    // respectively. ANBQ2 uses a separate method that takes only the list.
                    case "ANBQ":
                        this.VerifySelectProject(base.ParameterList);
                        PerformSATProcessCancelled(base.ParameterList, false, false);
                        break;
                    case "ANBQ_TEST":
                        this.VerifySelectProject(base.ParameterList);
                        PerformSATProcessCancelled(base.ParameterList, true, false);
                        break;
                    case "ANBQ2":
                        this.VerifySelectProject(base.ParameterList);
                        PerformSATProcessCancelledByDownload(base.ParameterList);
                        break;
                    case "ANBQI":
                        this.VerifySelectProject(base.ParameterList);
                        PerformSATProcessCancelled(base.ParameterList, false, true);
                        break;
                    // Reads Count directly, so a null list throws here after VerifySelectProject
                    // has already run. The two tests are exclusive. One entry calls
                    // PerformSATProcessValidarSAT(n, 0), and two or more pass both converted
                    // values, so ["4","2"] gives (4, 2). An empty list calls nothing.
                    case "ANVS":
                        this.VerifySelectProject(base.ParameterList);
                        if (base.ParameterList.Count == 1) this.PerformSATProcessValidarSAT(Convert.ToInt32(base.ParameterList[0]), 0);
                        if (base.ParameterList.Count > 1) this.PerformSATProcessValidarSAT(Convert.ToInt32(base.ParameterList[0]), Convert.ToInt32(base.ParameterList[1]));
                        break;
                    case "CANBS":
                        this.PerformBitacoraPaper();
                        break;
                    // Calls the data layer directly, with no form and no parameters: a new
                    // CLS_Paper_DAL is created and FnCorregirDuplicidadDocRel is invoked on it.
                    case "CDRSAT":
                        CLS_Paper_DAL Paper_Dal = new CLS_Paper_DAL();
                        Paper_Dal.FnCorregirDuplicidadDocRel();
                        break;
                    // ANBR and ANBRSIBSA each forward the whole list, possibly null, to their own
                    // helper.
                    case "ANBR":
                        performComprobantesImportadosConEstatus(base.ParameterList);
                        break;
                    case "ANBRSIBSA":
                        performComprobantesImportadosConEstatusZENSANIA(base.ParameterList);
                        break;
                    case "CANBT":
                        this.PerformEliminarRegSAP();
                        break;
                    case "ANBS":
                        this.performResumenAnualPagos(base.ParameterList);
                        break;
                    case "ANBS2":
                        this.performResumenAnualPagos2(base.ParameterList);
                        break;
                    case "ANBV":
                        this.performReporteRecibosDuplicados();
                        break;
                    case "ANBW":
                        this.performReporteNomiExcel();
                        break;
                    case "ANBX":
                        this.performPagosProveedoresSubset();
                        break;
                    case "ANBY":
                        this.performPagosClientesSubset();
                        break;
                    // Converts the first entry to Int32 with no null or count check, so it needs a
                    // non-null list whose first value is numeric.
                    case "ANBZ":
                        PerformShowImportResultsFromBook(Convert.ToInt32(base.ParameterList[0]));
                        break;
                    case "ANCA":
                        this.PerformBitacoraDescargas();
                        break;
                    // The viewer and export keys from here on share one guard: a null or empty
                    // list silently does nothing, and only the first entry is used. VERFACTURA is
                    // the exception and needs two entries.
                    case "VERPAGO":
                        if (base.ParameterList != null)
                        {
                            if (base.ParameterList.Count > 0)
                            {
                                this.PerformVerPDFPago(base.ParameterList[0].ToString());
                            }
                        }
                        break;
                    // The second entry goes through ToString and Convert.ToInt32. ["A1","2"] calls
                    // VerFacturas("A1", 2), while a non-numeric second entry throws inside the
                    // try.
                    case "VERFACTURA":
                        if (base.ParameterList != null)
                        {
                            if (base.ParameterList.Count > 1)
                            {
                                this.VerFacturas(base.ParameterList[0].ToString(), Convert.ToInt32(base.ParameterList[1].ToString()));
                            }
                        }
                        break;
                    case "VERXML":
                        if (base.ParameterList != null)
                        {
                            if (base.ParameterList.Count > 0)
                            {
                                this.PerformViewXMLByUuid(base.ParameterList[0].ToString());
                            }
                        }
                        break;
                    case "VERXMLPAGOS":
                        if (base.ParameterList != null)
                        {
                            if (base.ParameterList.Count > 0)
                            {
                                this.PerformVerXMLPago(base.ParameterList[0].ToString());
                            }
                        }
                        break;
                    // The plain key puts the value in the first argument of PeformDescargarXML and
                    // passes an empty second argument. The _SID variant swaps the positions. The
                    // same convention holds for PeformDescargarPDFTask below.
                    case "EXPORTARXMLPAGOS":
                        if (base.ParameterList != null)
                        {
                            if (base.ParameterList.Count > 0)
                            {
                                this.PeformDescargarXML(base.ParameterList[0].ToString(), "");
                            }
                        }
                        break;
                    case "EXPORTARXMLPAGOS_SID":
                        if (base.ParameterList != null)
                        {
                            if (base.ParameterList.Count > 0)
                            {
                                this.PeformDescargarXML("",base.ParameterList[0].ToString());
                            }
                        }
                        break;
                    case "EXPORTARPDFPAGOS":
                        if (base.ParameterList != null)
                        {
                            if (base.ParameterList.Count > 0)
                            {
                                this.PeformDescargarPDFTask(base.ParameterList[0].ToString(),"");
                            }
                        }
                        break;
                    case "EXPORTARPDFPAGOS_SID":
                        if (base.ParameterList != null)
                        {
                            if (base.ParameterList.Count > 0)
                            {
                                this.PeformDescargarPDFTask("", base.ParameterList[0].ToString());
                            }
                        }
                        break;
                    // Makes exactly the same call as EXPORTARPDFPAGOS_SID, with the value in the
                    // second argument.
                    case "EXPORTARPDFPAGOS_PSMT":
                        if (base.ParameterList != null)
                        {
                            if (base.ParameterList.Count > 0)
                            {
                                this.PeformDescargarPDFTask("", base.ParameterList[0].ToString());
                            }
                        }
                        break;
                    case "ANCB":
                        this.PerformSATProcessWithRFC(base.ParameterList);
                        break;
                    // Passes the current option key itself, which here is always the string
                    // "ANCC", rather than the parameter list.
                    case "ANCC":
                        this.PerformParamAuditaNet(base.OptionKey);
                        break;
                    case "ANCF":
                        this.PerformRetryImport(base.ParameterList);
                        break;
                    case "ANCD":
                        this.performPagosEmitidosGuardata();
                        break;
                    case "ANCE":
                        this.performPagosrecibidosGuardata();
                        break;
                    case "ANCG":
                        this.performComprobantesCancelados(base.ParameterList);
                        break;
                    // Needs two entries, both converted to Int32 and passed in order to
                    // CorregirPaper. With fewer than two, nothing runs and nothing is reported.
                    case "RPAPER":
                        if (base.ParameterList != null)
                        {
                            if (base.ParameterList.Count > 1) CorregirPaper(Convert.ToInt32(base.ParameterList[0]), Convert.ToInt32(base.ParameterList[1]));
                        }
                        break;
                    case "ANCH":
                        this.performgAgrupacionesSAT();
                        break;
                    case "ANCI":
                        this.performForm(new xANR110114());
                        break;
                    // Unlike most keys, a missing or empty list is an error here. The thrown
                    // message names the expected parameter, and the catch then prefixes it with
                    // "Options: ". The project check runs only when a parameter is present, so it
                    // never runs before the throw.
                    case "ANCJ":

                        if (base.ParameterList != null && base.ParameterList.Count > 0)
                        {
                            this.VerifySelectProject(base.ParameterList);
                            this.performArticulo69Persolizado(base.ParameterList);
                        }
                        else
                        {
                            throw new Exception("Se espera el parametro para saber si ejecutar articulo 69 o 69B. Ejemplo: USR PASS ANCJ 0");
                        }
                        break;

                    // Same contract as ANCJ, but the list goes to performArticulo69Persolizado2,
                    // and the error message cites this key.
                    case "ANCJ2":

                        if (base.ParameterList != null && base.ParameterList.Count > 0)
                        {
                            this.VerifySelectProject(base.ParameterList);
                            this.performArticulo69Persolizado2(base.ParameterList);
                        }
                        else
                        {
                            throw new Exception("Se espera el parametro para saber si ejecutar articulo 69 o 69B. Ejemplo: USR PASS ANCJ2 0");
                        }
                        break;
                    // Requires at least one entry; otherwise the key is a silent no-op. ANCR below
                    // follows the same rule.
                    case "ANCK":
                        if (base.ParameterList != null)
                        {
                            if (base.ParameterList.Count > 0) performArticulo69And69BConcentrado(base.ParameterList);
                        }
                        break;
                    case "ANCL":
                        this.performConfigurarXMLConcentrado();
                        break;
                    case "ANCM":
                        this.VerifySelectProject(base.ParameterList);
                        this.performEnvioSolicitud(base.ParameterList);
                        break;
                    // Unlike the neighbouring ANCM and ANCO, this key calls no VerifySelectProject
                    // before its helper.
                    case "ANCN":
                       
                        this.performMonitorSAT(base.ParameterList);
                        break;
                    case "ANCO":
                        this.VerifySelectProject(base.ParameterList);
                        this.performDecargaSATWS(base.ParameterList);
                        break;
                    case "ANCP":
                        this.VerifySelectProject(base.ParameterList);
                        this.performResumenSATWS(base.ParameterList);
                        break;
                    case "ANCQ":
                        this.performForm(new xANC380010());
                        break;
                    case "ANCR":
                        if (base.ParameterList != null)
                        {
                            if (base.ParameterList.Count > 0) performArticulo69And69BHistorial(base.ParameterList);
                        }
                        break;
                    case "ANCS":
                        this.performImportaMetadata();
                        break;
                    case "ANCT":
                        this.VerifySelectProject(base.ParameterList);
                        this.performAnalysisMetadata(base.ParameterList);
                        break;
                    case "ANCU":
                       this.performForm(new xANC420010());
                       break;
                    case "ANCV":
                        this.performForm(new xANC410010());
                        break;
                    case "ANCX":
                        this.performDashBoardEmpresaVsSATAnual();
                        break;
                    case "ANCY":
                        performForm(new Forms.Graficas.xANR150010());
                        break;
                    case "ANCZ":
                        performMonitorSATMultiempresa(base.ParameterList);
                        break;
                    case "ANDA":
                        this.VerifySelectProject(base.ParameterList);
                        this.performDecargaIndividualSATWS(base.ParameterList);
                        break;
                    case "ANDB":
                        this.VerifySelectProject(base.ParameterList);
                        this.performImportacionIndividualSATWS(base.ParameterList);
                        break;
                    // Each of entries 0 to 2 turns on one flag when it equals "1", and otherwise
                    // leaves the form's default, so nothing here sets a flag to false. Example:
                    // ["1","0","1","AUTOSTART"] sets Multiempresa and SavePaymentsNotIssued true,
                    // leaves SaveLog untouched and sets IsAutomatic true.
                    case "ANDC":
                        this.VerifySelectProject(base.ParameterList);
                        xERP120010 form = new xERP120010();
                        if (base.ParameterList != null && base.ParameterList.Count > 0)
                        {
                            if (base.ParameterList[0] == "1") form.Multiempresa = true;
                        }
                        if (base.ParameterList != null && base.ParameterList.Count > 1)
                        {
                            if (base.ParameterList[1] == "1")
                            {
                                form.SaveLog = true;
                            }
                        }
                        if (base.ParameterList != null && base.ParameterList.Count > 2)
                        {
                            if (base.ParameterList[2] == "1")
                            {
                                form.SavePaymentsNotIssued = true;
                            }
                        }

                        // The AUTOSTART test uses substring matching across every entry, so its
                        // position does not matter, and an entry such as "xAUTOSTARTx" also
                        // counts. When it sits at index 0, it also fills the Multiempresa slot,
                        // which is then not "1".
                        if (base.ParameterList != null && base.ParameterList.Count > 0)
                        {
                            // Validar si entra por parámetro AUTOSTART
                            if (base.ParameterList.FindAll(x => x.Contains("AUTOSTART")).Count > 0)
                            {
                                form.IsAutomatic = true;
                            }
                        }

                        this.performForm(form);
                        break;
                    case "ANDD":
                        this.VerifySelectProject(base.ParameterList);
                        this.PerformComplementosPagos(base.ParameterList);
                        break;
                    case "ANDE":
                        this.performBitacoraCleaningAlert();
                        break;
                    case "ANDF":
                        this.performCleanBitacora();
                        break;
                    case "ANDG":
                        this.TestWSLorvavex();
                        break;
                    case "ANDH":
                        this.TestWSSAT();
                        break;
                    case "ANDI":
                        this.performForm(new xANU100011());
                        break;
                    // ANDJ and ANRK are stacked labels on one section, so both open a new
                    // xANC510010.
                    case "ANDJ":
                    case "ANRK":
                        this.performForm(new xANC510010());
                        break;
                    case "ANDK":
                        this.performForm(new Forms.Paper.xANP100030());
                        break;
                    case "ANDL":
                        this.performForm(new Forms.Paper.xANP100032());
                        break;
                    case "ANDM":
                        this.performSubsetBitacoraExclusiones();
                        break;
                    case "ANDN":
                        this.performSubsetBitacoraModificaciones();
                        break;
                    case "ANDO":
                        this.performForm(new Forms.Paper.xANP100034());
                        break;
                    case "ANDP":
                        this.performForm(new Forms.Paper.xANP100036());
                        break;
                    case "ANDQ":
                        this.performForm(new Forms.Paper.xANP100038());
                        break;
                    case "ANDR":
                        this.performUtileriaIndices(base.ParameterList);
                        break;
                    case "ANDS":
                        this.performSubsetProveedores();
                        break;
                    // The object initializer sets MdiParent to this.ParentForm before performForm
                    // receives the form, so the form is attached to that parent as an MDI child.
                    // ANDT2 does the same with xANU210011.
                    case "ANDT":
                        this.VerifySelectProject(base.ParameterList);
                        this.performForm(new xANU210010() { MdiParent = this.ParentForm });
                        break;
                    case "ANDT2":
                        this.VerifySelectProject(base.ParameterList);
                        this.performForm(new xANU210011(){ MdiParent = this.ParentForm });
                        break;
                    case "ANDV":
                        this.performSubsetContactos();
                        break;
                    case "ANDW":
                        this.performForm(new xERP100010());
                        break;
                    case "ANDX":
                        this.performForm(new xANR110214());
                        break;
                    case "ANDZ":
                        this.performForm(new xANC520010());
                        break;
                    case "ANDY":
                        this.performForm(new xANC530010());
                        break;
                    // Converts the first entry to Int32 with no null or count check, so a missing
                    // list or a non-numeric value throws.
                    case "ANEA":
                        PerforImport_FenreVik(Convert.ToInt32(base.ParameterList[0]));
                        break;
                    case "ANEB":
                        PerformSolicitudesAutomaticas();
                        break;
                    case "ANEC":
                        performFindUUID(base.ParameterList);
                        break;
                    case "ANED":
                        performFindUUIDWSCN(base.ParameterList);
                        break;
                    case "ANEE":
                        this.PerformComprobantesAutoTimbrados();
                        break;
                    case "ANEF":
                        this.performForm(new xANC600010());
                        break;

                    #region WS
                    case "ANEG":
                        this.performForm(new xANC620010());
                        break;
                    case "ANEH":
                        performFindUUIDWS(base.ParameterList);
                        break;
                    case "ANEI":
                        PerformSolicitudesAutomaticasWS();
                        break;
                    #endregion
                    // Constructs a CLS_ImportarCFDISAT and calls test_bulk directly, ignoring the
                    // parameter list and opening no form.
                    case "TEST":
                        var importer = new CLS_ImportarCFDISAT();
                        importer.test_bulk("");
                        break;
                    // A null list shows a message that no document is selected. A non-null but
                    // empty list does nothing and shows no message. Any entries present are passed
                    // together to ExportLineal.
                    case "EXPORTLINEAL":
                        if (base.ParameterList != null)
                        {
                            if (base.ParameterList.Count > 0)
                            {
                                this.ExportLineal(base.ParameterList);
                            }
                        }
                        else
                        {
                            MessageBox.Show("No ha seleccionado ningún documento");
                        }
                        break;
                    case "LNFULL":
                        PerformLnFull();
                        break;
                    case "DownloadLN":
                        this.perfomDescargarListasNegras();
                        break;
                    // Runs test_overwrite on a new CLS_ImportarCFDISAT, the counterpart of the
                    // test_bulk call under TEST.
                    case "P":
                        var importer2 = new CLS_ImportarCFDISAT();
                        importer2.test_overwrite("");
                        break;
                    case "ANEJ":
                        this.performForm(new xANR110115());
                        break;
                    case "TESTTILE":
                        this.performForm(new xANC650010());
                        break;
                    case "ANEK":
                        this.performSendEmail(base.ParameterList);
                        break;
                    case "ANEL":
                        this.performListaNegraProveedores(base.ParameterList);
                        break;
                    case "ANEM":
                        this.performForm(new xERP150010());
                        break;
                    case "ANEN":
                        this.PerformLoadSupplierVendorMaster(base.ParameterList);
                        break;
                    case "ANEO":
                        this.performForm(new xCHK100010());
                        break;
                    case "ANEP":
                        this.performForm(new xANC670010());
                        break;
                    case "ANEZ":
                        this.performForm(new xANC990010());
                        break;
                    // The block needs more than two entries even though only indexes 0 and 1 are
                    // read by position, so ["1","5"] leaves every property at its default. With
                    // ["1","5","AUTOSTART"], IsAuto is true, Tipo is 1 and DiasAtras is 5. Any
                    // first entry other than "1" gives Tipo 0. DiasAtras goes through
                    // Convert.ToInt16, so values outside -32768 to 32767 throw OverflowException.
                    case "ANIA":
                        xANC610010 form_anc610010 = new xANC610010();
                        if (base.ParameterList != null)
                        {
                            if (base.ParameterList.Count > 2)
                            {
                                if (base.ParameterList.FindAll(x => x.Contains("AUTOSTART")).Count > 0)
                                {
                                    form_anc610010.IsAuto = true;
                                }
                                if (base.ParameterList[0] == "1") form_anc610010.Tipo = 1;
                                else form_anc610010.Tipo = 0;
                                form_anc610010.DiasAtras = Convert.ToInt16(base.ParameterList[1]);
                            }
                        }
                        // Shown with ShowDialog rather than performForm, so Options blocks here
                        // until the modal dialog closes.
                        form_anc610010.ShowDialog();
                        break;
                    case "ANIB":
                        performFindUUIDPagos(base.ParameterList);
                        break;
                    case "ANEW":
                        performReportRecibosNominasSAT();
                        break;
                    // ANFA and ANFA2 share one section and run identical code.
                    case "ANFA":
                    case "ANFA2":
                        VerifySelectProject(base.ParameterList);
                        performEnvioSolicitudWS(base.ParameterList);
                        break;
                    case "ANFB":
                        this.performMonitorSATWS(base.ParameterList);
                        break;
                    case "ANFC":
                        performMonitorSATMultiempresaWS(base.ParameterList);
                        break;
                    // The return exits Options right after the warning and skips the helper. No
                    // exception is raised for the missing parameter, unlike under ANCJ.
                    case "ANFD":
                        if (base.ParameterList == null || !(base.ParameterList.Count > 0))
                        {
                            MessageBox.Show("No se puede cargar el formulario, parametro requerido.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        performNominasImportadas_Generico(base.ParameterList);
                        break;
                    // Same guard as ANFD before the date-range variant of the helper runs.
                    case "ANFD2": 
                         if (base.ParameterList == null || !(base.ParameterList.Count > 0))
                        {
                            MessageBox.Show("No se puede cargar el formulario, parametro requerido.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        performNominasImportadas_GenericoXRangoFecha(base.ParameterList);
                        break;
                    // Entries 0 and 1 only ever switch Multiempresa and SaveLog on, whereas
                    // entries 2 to 5 assign their flag both ways whenever present. Example:
                    // ["0","1","0","1","1","0"] sets SaveLog, SaveResult and ConciliaProveedores
                    // true, sets SavePaymentsNotIssued and ConciliaClientes false, and leaves
                    // Multiempresa at its default.
                    case "ANFE":
                        VerifySelectProject(base.ParameterList);
                        xERP120011 form_anfe = new xERP120011();
                        if (base.ParameterList != null && base.ParameterList.Count > 0)
                        {
                            if (base.ParameterList[0] == "1") form_anfe.Multiempresa = true;
                        }
                        if (base.ParameterList != null && base.ParameterList.Count > 1)
                        {
                            if (base.ParameterList[1] == "1")
                            {
                                form_anfe.SaveLog = true;
                            }
                        }
                        if (base.ParameterList != null && base.ParameterList.Count > 2)
                        {
                            if (base.ParameterList[2] == "1")
                            {
                                form_anfe.SavePaymentsNotIssued = true;
                            }
                            else form_anfe.SavePaymentsNotIssued = false;
                        }
                        if (base.ParameterList != null && base.ParameterList.Count > 3)
                        {
                            if (base.ParameterList[3] == "1")
                            {
                                form_anfe.SaveResult = true;
                            }
                            else form_anfe.SaveResult = false;
                        }
                        if (base.ParameterList != null && base.ParameterList.Count > 4)
                        {
                            if (base.ParameterList[4] == "1")
                            {
                                form_anfe.ConciliaProveedores = true;
                            }
                            else form_anfe.ConciliaProveedores = false;
                        }
                        if (base.ParameterList != null && base.ParameterList.Count > 5)
                        {
                            if (base.ParameterList[5] == "1")
                            {
                                form_anfe.ConciliaClientes = true;
                            }
                            else form_anfe.ConciliaClientes = false;
                        }
                        // An AUTOSTART entry placed within indexes 2 to 5 is not "1", so the flag
                        // at that index is set to false while IsAutomatic becomes true.
                        if (base.ParameterList != null && base.ParameterList.Count > 0)
                        {
                            if (base.ParameterList.FindAll(x => x.Contains("AUTOSTART")).Count > 0)
                            {
                                form_anfe.IsAutomatic = true;
                            }
                        }
                        this.performForm(form_anfe);
                        break;
                    case "ANFF":

                        this.VerifySelectProject(base.ParameterList);
                        this.PerformReporteComplementosPagos(base.ParameterList);
                        break;
                    case "ANFS":
                        this.PerformCorreoSellosFiel(base.ParameterList);
                        break;
                    case "CNML":
                        performForm(new xERP180010());
                        break;
                    // NumMesAtras becomes 1 only for an exact "1". Any other first entry, such as
                    // "2", gives 0, and no entry at all leaves the form's default. This form type
                    // comes from Forms.SATProcess and is different from the Forms.xANC700010 used
                    // by ANRE2.
                    case "ANFG":
                        VerifySelectProject(base.ParameterList);
                        Forms.SATProcess.xANC700010 form_anfg =new Forms.SATProcess.xANC700010();
                        if(base.ParameterList!=null && base.ParameterList.Count>0)
                            form_anfg.NumMesAtras=base.ParameterList[0]=="1"?1:0;

                        this.performForm(form_anfg);
                        break;
                    // A first entry of "F" selects Facturas and "C" selects ComplementosDePago.
                    // Any other value, including lowercase, leaves TypeData unchanged. A second
                    // entry of exactly "M" sets Multiempresa.
                    case "ANFH":
                        VerifySelectProject(base.ParameterList);
                        xANR190010 form_anfh = new xANR190010();
                        if(base.ParameterList!=null && base.ParameterList.Count>0)
                        {
                            if (base.ParameterList[0].ToString() == "F")
                                form_anfh.TypeData = xANR190010.TypeCFDI.Facturas;
                            else if (base.ParameterList[0].ToString() == "C")
                                form_anfh.TypeData = xANR190010.TypeCFDI.ComplementosDePago;
                            if (base.ParameterList.Count>1)
                                if (base.ParameterList[1].ToString() == "M")
                                    form_anfh.Multiempresa = true;
                        }
                        this.performForm(form_anfh);
                        break;
                    case "ANFI":
                        VerifySelectProject(base.ParameterList);
                        performForm(new xERP170010());
                        break;
                    case "ANFJ":
                        VerifySelectProject(base.ParameterList);
                        performForm(new xANU230010());
                        break;
                    case "ANFK":
                        this.VerifySelectProject(base.ParameterList);
                        performForm(new xERP220010());
                        break;
                    case "EXPORTPAGOSERP":
                        this.VerifySelectProject(base.ParameterList);
                        this.ReporteGlobalERP(base.ParameterList);
                        break;
                    // Properties are set only when the list has exactly one entry; with two or
                    // more, even ["P","x"], OrigenSAT keeps its default. "P" maps to PROVEEDORES
                    // and "C" to CLIENTES.
                    case "ANRE":
                        xANC730010 formanc730010 = new xANC730010();
                        if(base.ParameterList!=null && base.ParameterList.Count==1)
                        {
                            if (base.ParameterList[0]=="P")
                                formanc730010.OrigenSAT = "PROVEEDORES";
                            else if (base.ParameterList[0] == "C")
                                formanc730010.OrigenSAT = "CLIENTES";
                        }
                        this.performForm(formanc730010);
                        break;
                    case "EXCLUSIONPAGOS":
                        this.ExclusionPagosREP();
                        break;
                    case "CHKAUTO":
                        ChkAuto();
                        break;
                    // The first entry selects the test: 0 runs test_bulk, 1 runs test_overwrite,
                    // and any other integer runs neither. Non-numeric text throws from
                    // Convert.ToInt32. The entry is converted separately for each comparison.
                    case "IMPORT_TEST":
                        var importer_test = new CLS_ImportarCFDISAT();
                        string path_test = "";
                        if (base.ParameterList != null)
                        {
                            if (base.ParameterList.Count > 0)
                            {
                                if (Convert.ToInt32(base.ParameterList[0]) == 0)
                                    importer_test.test_bulk(path_test);
                                if (Convert.ToInt32(base.ParameterList[0]) == 1)
                                    importer_test.test_overwrite(path_test);
                            }
                        }
                        break;
                    case "COMP_IMP_MISATIX":
                        performComprobantesImportados_misatix(base.ParameterList);
                        break;
                    case "ANE99":
                        this.VerifySelectProject(base.ParameterList);
                        performMetadatosvsDescargadosMultiempresa(base.ParameterList);
                        break;
                    case "ANRF":
                        this.performForm(new xANC460010());
                        break;
                    case "ANRE1":
                        this.performForm(new xANC690010());
                        break; 
                    // Entry 0 equal to "1" sets Multiempresa, and entry 1 equal to "1" sets
                    // IsAutomatic. Unlike ANDC and ANFE, automatic mode here is positional rather
                    // than an AUTOSTART search.
                    case "ANRE2":
                        VerifySelectProject(base.ParameterList);
                        Forms.xANC700010 form700010=new Forms.xANC700010();
                        if (base.ParameterList != null && base.ParameterList.Count > 0)
                        {
                            if (base.ParameterList[0] == "1") form700010.Multiempresa = true;
                        }
                        if (base.ParameterList != null && base.ParameterList.Count > 1)
                        {
                            if (base.ParameterList[1] == "1") form700010.IsAutomatic = true;
                        }
                        this.performForm(form700010);
                        break;
                    // The form is never shown. After Multiempresa is optionally set from entry 0,
                    // loadimport is called directly on the instance, and no VerifySelectProject
                    // call precedes it.
                    case "ANRD":
                        xERP210010 v210010 = new xERP210010();
                        if (base.ParameterList != null && base.ParameterList.Count > 0)
                        {
                            if (base.ParameterList[0] == "1") v210010.Multiempresa = true;
                        }
                        v210010.loadimport();
                        break;
                    case "ANRG":
                        VerifySelectProject(base.ParameterList);
                        this.performAnalysisMetadataWS(base.ParameterList);
                        break;
                    case "CEEP":
                        performForm(new xANC740010());
                        break;
                    case "REEP":
                        performEstatusProyectos(base.ParameterList);
                        break;
                    #region WS
                    // Parameters 0 and 1 set to "1" select issued and received documents.
                    // Parameters 2 and 3 are 16-bit month counts. The form is shown modally.
                    case "ANBQWS":
                        // All four positional reads and the AUTOSTART search happen only with at
                        // least four entries; with fewer, the dialog opens with its defaults.
                        // Emitidos and Recibidos are set to 1 but never reset to 0 here. A month
                        // value such as "40000" overflows Int16 and throws.
                        var f = new xANC770010();
                        if (base.ParameterList != null && base.ParameterList.Count > 3)
                        {
                            if (base.ParameterList.FindAll(x => x.Contains("AUTOSTART")).Count > 0)
                            {
                                f.IsAuto = true;
                            }
                            if (base.ParameterList[0] == "1") f.Emitidos = 1;
                            if (base.ParameterList[1] == "1") f.Recibidos = 1;
                            f.MesesAtras = Convert.ToInt16(base.ParameterList[2].ToString());
                            f.DivisionMes = Convert.ToInt16(base.ParameterList[3].ToString());
                        }
                        f.ShowDialog();
                        break;
                    case "CXLS":
                        performForm(new xANP100010());
                        break;
                    #endregion
                    // Passes a request info with Overwrite off and KeepFiles on to StartImport,
                    // together with the first entry. The completion message appears only after
                    // StartImport returns without throwing; a failure goes to the catch instead.
                    case "TEST2":
                        CLS_ImportarCFDISATv2 controller = new CLS_ImportarCFDISATv2("");
                        CLS_SolicitudInfo info = new CLS_SolicitudInfo();
                        info.Overwrite = false;
                        info.KeepFiles = true;
                        controller.StartImport(info, base.ParameterList[0].ToString() ?? "");
                        MessageBox.Show("Importación Completa");
                        break;
                    case "ANRH":
                        ImportarArchivosCSV();
                        break;
                    case "ANRI":
                        VerifySelectProject(base.ParameterList);
                        PerformImportXMLManual(base.ParameterList);
                        break;
                    case "ANRJ":
                        VerifySelectProject(base.ParameterList);
                        PerformSATProcessCurrentDay(base.ParameterList);
                        break;
                    case "ANRL":
                        performForm(new xANR110016());
                        break;
                    // Same null-or-empty guard as the other viewer keys, with only the first entry
                    // used.
                    case "VERPDF":
                        if (base.ParameterList != null)
                        {
                            if (base.ParameterList.Count > 0)
                            {
                                this.PerformVerPDF(base.ParameterList[0].ToString());
                            }
                        }
                        break;
                    case "ANRM":
                        PerformVisorFacturasIngreso();
                        break;
                    // Calls the business layer directly: ImportFromExcel takes no arguments, and
                    // no form is opened here.
                    case "ANIMPORTUSOCFDI":
                        var controller_cfdi = new CLS_CFDIUsoCfdiBAL();
                        controller_cfdi.ImportFromExcel();
                        break;
                    case "ANRN":
                        ComprobantesImportadosBusquedaAvanzada(base.ParameterList);
                        break;
                    // A null or empty list is a silent no-op. Otherwise the first entry alone is
                    // handed to the export.
                    case "ANRO":
                        if (base.ParameterList != null)
                        {
                            if (base.ParameterList.Count > 0)
                            {
                                PerformExportToExcelSubset(base.ParameterList[0]);
                            }
                        }
                        break;
                    case "ANRP":
                        performForm(new Forms.xANC110014());
                        break;
                    case "ANRQ":
                        VerifySp();
                        break;
                    case "ANRR":
                        PerformValidateOfConciliation();
                        break;
                    // The form is created and shown only when an entry exists. MesAtras is set in
                    // the initializer from entry 0, so ["3"] opens xANC510020 with MesAtras 3,
                    // while a null or empty list shows nothing.
                    case "ANRS":
                        if (base.ParameterList != null && base.ParameterList.Count > 0) 
                            performForm(new xANC510020
                            {
                                MesAtras = Convert.ToInt32(base.ParameterList[0].ToString())
                            });
                        break;
                    case "ANRT":
                        PerformVisorFacturasEmitidasRecibidas(base.ParameterList);
                        break;
                    case "AN_OPEN_ELEMENT":
                        PerformOpenElementMinetra(base.ParameterList);
                        break;
                    case "ANRU":
                        PerformNavegateOnVisoresSAT(base.ParameterList);
                        break;
                    case "ANRV":
                        PerformImportCatalogPostalCode();
                        break;
                    case "ANRW":
                        this.ComprobantesImportadosBusquedaAvanzadaMejorada(base.ParameterList);
                        break;
                    // The three IVA keys each forward the whole list, possibly null, to their own
                    // helper.
                    case "ANRX":
                        this.PerformIVASummary(base.ParameterList);
                        break;
                    case "ANRY":
                        this.PerformIVADetailPerTaxes(base.ParameterList);
                        break;
                    case "ANRZ":
                        this.PerformIVADetailPerCFDI(base.ParameterList);
                        break;
                    case "ANSA":
                        xANU250010 formQuema = new xANU250010();
                        this.performForm(formQuema);
                        break;

                    case "ANSB":
                        PerformGenerateRegimenesRFCForVisores();
                        break;
                    // Forwards the whole list, possibly null, to the rectification helper.
                    case "ANSC":                        
                        PerformRectificateCFDIbyXML(base.ParameterList);
                        break;
                    // Unknown keys land here and return silently, including case variants such as
                    // "anaa", because a C# string switch matches ordinally and is case-sensitive.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message is carried into the new exception, prefixed with "Options: ".
                // The original exception type and stack trace are not attached, so callers can
                // tell failures apart only by message text.
                throw new Exception("Options: " + ex.Message);
            }
        }
    }
}
