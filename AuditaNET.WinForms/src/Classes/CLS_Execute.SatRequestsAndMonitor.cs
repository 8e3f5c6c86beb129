/*
 * Launches AuditaNET actions from a command-dispatch class. It exports selected SAT vouchers to
 * PDF files through a Crystal report in batches of 200, shows a parameter grid built from an
 * embedded XML resource, and starts an external Guardata.exe with the current user's credentials.
 * It also opens the Article 69/69-B, request-sending, SAT monitor and SAT download forms. The form
 * launchers read positional string parameters, map codes such as "0", "1" and "2" onto form
 * properties, and then show the form through performForm, ShowDialog or Application.Run. The four
 * monitor launchers check permission index 6 first, and they show nothing unless CLS_SATWSProcess
 * returns a non-empty window tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using LORVAVEX.PROCNASA.Classes;
using static LORVAVEX.PROCNASA.GLOBAL;
using LORVAVEX.MINETRA.CoreFoundation.eBook;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.SATWSProcess;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.Paper;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.Articulo69;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.Clasificaciones;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.SATWSProcess;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Properties;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.WinForms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using LORVAVEX.MINETRA.WinForms.eBook;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Classes
{
    public partial class CLS_Execute : CLS_BaseWinFormsExecute
    {
        /// <summary>
        /// UUID is a comma-separated list of voucher UUIDs, or it is replaced by a session variable
        /// when SessionID is non-empty. The user confirms the export and picks a target folder. The
        /// vouchers are then exported one PDF each on a background task, and the calling thread
        /// blocks until the task finishes. Any exception from the nested levels reaches the
        /// outermost catch and ends in a single message box.
        /// </summary>
        private void PeformDescargarPDFTask(string UUID, string SessionID)
        {
            try
            {
                // Answering anything other than Yes ends the method before any configuration or
                // session lookup.
                if (MessageBox.Show("¿Desea exportar los PDFs seleccionados?.", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                var m_gMaestraBAL = new CLS_gMaestraSAT_BAL();
                string[] UUIDs = null;
                string OutputNameFormat = string.Empty;

                // FormatOutputName from the general configuration is applied to every voucher to
                // build its PDF file name.
                var generalconfig = new CLS_GeneralConfig_BAL().GetGeneralConfigInfo();
                OutputNameFormat = generalconfig.FormatOutputName;

                // With a session id, the UUID argument is ignored and the list comes from the
                // session variable "EXE.&UUID" instead.
                if (SessionID != "")
                {
                    var fromSession = true;
                    UUID = new CLS_SESS_VARS(SessionID).getVar("EXE.&UUID", ref fromSession);
                }

                // This exception is caught by the outer catch below, so an empty selection ends as
                // an informational message box rather than a crash.
                if (string.IsNullOrEmpty(UUID))
                    throw new Exception("No se seleccionó ningún elemento a exportar");

                char[] array = new char[1] { ',' };
                // Splitting only on commas keeps any surrounding spaces inside each UUID, and a
                // trailing comma yields an empty final entry.
                UUIDs = UUID.Split(array);


                string savePath = "";
                // The save dialog serves as a folder picker: only the directory of the chosen name
                // is kept, and the typed file name is discarded.
                var fbdWinForms = new SaveFileDialog { FileName = "Save Here", RestoreDirectory = true };
                if (fbdWinForms.ShowDialog() == DialogResult.OK)
                {
                    savePath = Path.GetDirectoryName(fbdWinForms.FileName);

                    // A chosen name without a directory part ends the method silently, with no
                    // message.
                    if (string.IsNullOrEmpty(savePath))
                        return;

                    try
                    {
                        try
                        {
                            SetMessageToSplash("EXPORTANDO PDF(s)", "Iniciando descarga...");


                            // The export runs on a task, but MainTask.Wait below blocks the caller
                            // until it ends. The method is therefore synchronous from the caller's
                            // point of view.
                            Task MainTask = Task.Factory.StartNew(() =>
                            {
                                try //Inner Main Task
                                {
                                    // The batch window is [lastSaveItems, temp). Example with 450
                                    // UUIDs: iteraciones = 2, so the loop runs three passes over
                                    // [0,200), [200,400) and [400,450). With 150 UUIDs:
                                    // iteraciones = 0 and temp is clamped to 150, giving one pass.
                                    int LotePDF = 200;
                                    int iteraciones = UUIDs.Length / LotePDF; //Cantidad de subtask
                                    int lastSaveItems = 0; //Cantidad de items descargados
                                    int temp = LotePDF;

                                    if (temp > UUIDs.Length) temp = UUIDs.Length;
                                    var FieldsMaestra = new CLS_gMaestraSATFieldNames();

                                    // The first UUID alone decides which report is used, and that
                                    // report is applied to the whole selection. If this first
                                    // voucher is not imported, the entire export aborts. Later
                                    // missing vouchers are only skipped.
                                    var gMaestraInfo = m_gMaestraBAL.GetEntityObjectsByUUID(UUIDs[0].ToString(), FieldsMaestra);
                                    if (gMaestraInfo == null)
                                        throw new Exception("El comprobante relacionado no está importado");
                                    var gReportSAT2 = new CLS_ReportBAL();
                                    // A payroll-receipt origin selects the GetRecibosSAT report,
                                    // and every other origin selects GetComprobantesSAT.
                                    var report = string.Equals(gMaestraInfo.Origen.Trim(), "Recibos de Nómina".Trim()) ?
                                                gReportSAT2.GetReport("GetRecibosSAT") :
                                                gReportSAT2.GetReport("GetComprobantesSAT");

                                    if (report == null)
                                        throw new Exception("No se ha encontrado el reporte.");


                                    // The .rpt file is resolved by report id under the RPT folder
                                    // of the current working directory.
                                    var pathReporte = gReportSAT2.GetRPTFilePath(Path.Combine(Environment.CurrentDirectory, "RPT"), report.Id);

                                    // The system connection string is passed to the report only
                                    // when CONFIG.UsernameEstuder is set.
                                    var _rpt = string.IsNullOrWhiteSpace(CONFIG.UsernameEstuder) ? CLS_Report.LoadRPT(pathReporte, null) : CLS_Report.LoadRPT(pathReporte, null, CONFIG.SystemConnectionString);

                                    // The loop runs iteraciones + 1 passes. When the count is an
                                    // exact multiple of 200, the last pass has lastSaveItems ==
                                    // temp and exports nothing. For example, 400 UUIDs give passes
                                    // [0,200), [200,400) and an empty [400,400).
                                    for (int i = 0; i < iteraciones + 1; i++)
                                    {
                                        // Each batch runs on its own task and is waited on
                                        // immediately, so batches run strictly one after another,
                                        // never in parallel.
                                        Task InnerTask = Task.Factory.StartNew((Action)(() =>
                                        {
                                            try
                                            {
                                                for (var j = lastSaveItems; j < temp; j++)
                                                {
                                                    // This reassigns the gMaestraInfo captured from the
                                                    // enclosing scope. Vouchers whose UUID is not found
                                                    // are skipped, and their position still counts
                                                    // toward progress.
                                                    gMaestraInfo = m_gMaestraBAL.GetEntityObjectsByUUID(UUIDs[j], FieldsMaestra);
                                                    if (gMaestraInfo == null)
                                                        continue;
                                                    // Two vouchers that produce the same output name
                                                    // resolve to the same path in savePath.
                                                    var FileName = String.Format("{0}.PDF", m_gMaestraBAL.GetMaestraOutputFileName(gMaestraInfo, OutputNameFormat));
                                                    var reportPath = Path.Combine(savePath, FileName);

                                                    // The single report document loaded above is reused
                                                    // for every voucher. Its @gMaestraIds parameter is
                                                    // set to the current ID right before each export.
                                                    ReportDocument cry = null;
                                                    cry = _rpt;
                                                    cry.SetParameterValue("@gMaestraIds", gMaestraInfo.ID.ToString());
                                                    cry.ExportToDisk(ExportFormatType.PortableDocFormat, reportPath); //Se descarga el PDF

                                                    // Progress counts across the whole selection, not
                                                    // per batch. For example, the first voucher of the
                                                    // second batch shows "Descargando 201 de 450
                                                    // elementos".
                                                    SetMessageToSplash("EXPORTANDO PDF(s)", $"Descargando {j + 1} de {UUIDs.Length} elementos");
                                                }
                                            }
                                            catch (Exception erro) { throw new Exception("PeformDescargarPDFInnerSubTask : " + erro.Message + Environment.NewLine + erro.StackTrace); }
                                            finally { }
                                        }));
                                        // Waiting here keeps lastSaveItems and temp from being
                                        // advanced while the batch still reads them. GC.Collect
                                        // then runs between batches.
                                        InnerTask.Wait();
                                        GC.Collect();

                                        // This advances the window by 200, clamped to the total.
                                        // For example, with 450 UUIDs: after pass 1 the window is
                                        // [200,400), and after pass 2 it is [400,450).
                                        lastSaveItems = temp;
                                        if ((temp + LotePDF) < UUIDs.Length) temp = temp + LotePDF;
                                        else temp = UUIDs.Length;
                                    }
                                }
                                catch (Exception erro) { throw new Exception("PeformDescargarPDFInnerMainTask : " + erro.Message + Environment.NewLine + erro.StackTrace); }
                                finally { }
                            });
                            // Each wrapping level prefixes its own method tag and appends the
                            // stack trace before rethrowing.
                            MainTask.Wait();

                        }
                        catch (Exception erro) { throw new Exception("PeformDescargarPDFMainTask : " + erro.Message + Environment.NewLine + erro.StackTrace); }
                    }
                    finally { GC.Collect(); }


                    // This is reached only when the export ends without an exception. On failure,
                    // control jumps to the outer catch, which shows the message without calling
                    // CloseSplash.
                    CloseSplash();
                    MessageBox.Show("Archivos descargados correctamente.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2, MessageBoxOptions.DefaultDesktopOnly);
                }
                else
                {
                    // Cancelling the folder dialog lands here, after the confirmation and the UUID
                    // lookup have already run.
                    MessageBox.Show("Descargar PDF Cancelado", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2, MessageBoxOptions.DefaultDesktopOnly);
                }
            }
            catch (Exception erro)
            {
                // Only the Message of the outermost wrapped exception is shown. The inner levels
                // have already folded their tags and stack traces into that text.
                MessageBox.Show("PeformDescargarPDFTask : " + erro.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2, MessageBoxOptions.DefaultDesktopOnly);
            }
        }


        /// <summary>
        /// Loads the parameter table and shows it in the xANC270010 dialog, which is disposed by
        /// the using block. Any exception is swallowed, so on failure no dialog appears and no
        /// message is shown.
        /// </summary>
        private void PerformParamAuditaNet(string Param)
        {

            bool _Exist = false;

            try
            {
                using (var Frm = new xANC270010())
                {
                    var dtData = GetParametrosAuditaNET(Param, ref _Exist);
                    Frm.setDataSource(dtData);
                    Frm.ShowDialog();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the embedded ParametrosAuditaNET resource to ParametrosAuditaNET.xml in the
        /// current directory, reads it back through DataSet.ReadXml, and returns its first table.
        /// Exist becomes true only when a row's Parameter equals Param and its Description is not
        /// blank. On any error, the caller gets an empty table and Exist stays false.
        /// </summary>
        private DataTable GetParametrosAuditaNET(string Param, ref bool Exist)
        {
            DataSet dsData;
            var dtData = new DataTable();
            Exist = false;

            string file = string.Empty;
            try
            {
                file = string.Format("{0}\\ParametrosAuditaNET.xml", Environment.CurrentDirectory);
                // Both branches leave a fresh copy of the resource on disk. The file is rewritten
                // on every call, so edits made to it outside the program are not kept.
                if (!System.IO.File.Exists(file))
                {
                    var tw = new StreamWriter(file);
                    tw.Write(Resources.ParametrosAuditaNET);
                    tw.Close();
                }
                else
                {
                    System.IO.File.Delete(file);
                    var tw = new StreamWriter(file);
                    tw.Write(Resources.ParametrosAuditaNET);
                    tw.Close();
                }

                // ReadXml turns the XML into tables. Only Tables[0] is used after this point.
                dsData = new DataSet();
                dsData.ReadXml(file);
                if (dsData != null && dsData.Tables.Count > 0)
                {
                    dtData = dsData.Tables[0];

                    foreach (DataRow item in dtData.Rows)
                    {
                        // The match is exact and case-sensitive. Only the row's Parameter value is
                        // trimmed, not Param itself.
                        if (Param.Equals(item["Parameter"].ToString().Trim()) && !string.IsNullOrEmpty(item["Description"].ToString().Trim()))
                        {
                            Exist = true;
                            break;
                        }
                    }

                    // With zero rows, control falls through to the final return, which still
                    // yields this same empty first table.
                    if (dtData.Rows.Count > 0)
                    {
                        return dtData;
                    }
                }
                else
                {
                    // This throw is caught by the empty catch below, so a file without tables
                    // yields the new empty DataTable created at the start.
                    throw new Exception("El archivo ParametrosAuditaNET.xml no tiene registros.");
                }
            }
            catch (Exception)
            {
            }
            return dtData;
        }

        /// <summary>
        /// Runs Guardata.exe from the application's startup folder in a hidden window. The quoted
        /// login and password and the mode code "GBB" are passed as arguments. The calling thread
        /// blocks until that process exits.
        /// </summary>
        private void performPagosEmitidosGuardata()
        {
            var process = new Process();
            process.StartInfo.FileName = Path.Combine(Application.StartupPath, "Guardata.exe");
            process.StartInfo.Arguments = QuoteArgument(gUsuario.Login) + " " + QuoteArgument(gUsuario.Password) + " GBB";
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.StartInfo.WorkingDirectory = Environment.CurrentDirectory;
            process.Start();
            process.WaitForExit();
        }

        /// <summary>
        /// Identical to performPagosEmitidosGuardata except for the mode argument "GBA". It also
        /// blocks until Guardata.exe exits.
        /// </summary>
        private void performPagosrecibidosGuardata()
        {
            var process = new Process();
            process.StartInfo.FileName = Path.Combine(Application.StartupPath, "Guardata.exe");
            process.StartInfo.Arguments = QuoteArgument(gUsuario.Login) + " " + QuoteArgument(gUsuario.Password) + " GBA";
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.StartInfo.WorkingDirectory = Environment.CurrentDirectory;
            process.Start();
            process.WaitForExit();
        }

        //['yyyy','mm']
        private void CorregirPaper(int yyyy, int mm)
        {
            // Passes the year and month straight to the paper data layer. No range check is made
            // on either value here.
            var Paper = new CLS_Paper_DAL();
            Paper.CorregirDocumentosRelacionados(yyyy, mm);
        }


        private void performgAgrupacionesSAT()
        {
            // Opens the xANC290010 form through the shared performForm helper.
            performForm(new xANC290010());
        }


        /// <summary>
        /// Configures xANP200111 from positional parameters and opens it through performForm. The
        /// list must hold at least one element, because index 0 is read without a count check. The
        /// form starts with VerRelacion = Yes and SendMail = true, and the later positions override
        /// those defaults.
        /// </summary>
        private void performArticulo69Persolizado(List<string> ParameterList)
        {
            if (ParameterList != null)
            {
                var Frm = new xANP200111();
                Frm.VerRelacion = xANP200111.VerRelacionType.Yes;
                Frm.SendMail = true;

                //Se compara si trae ya un parámetro de configuración para seleccionar el articulo
                if (ParameterList[0].ToString() == "0")
                {
                    Frm.CurrentArticle = xANP200111.ArticleType.Articulo69;
                    Frm.Text = "Articulo 69";
                }

                // Index 0 value "0" selects Article 69 and "1" selects Article 69-B. Any other
                // value leaves CurrentArticle and the title at the form's defaults.
                if (ParameterList[0].ToString() == "1")
                {
                    Frm.CurrentArticle = xANP200111.ArticleType.Articulo69B;
                    Frm.Text = "Articulo 69-B";
                }

                // Index 1 "START" makes the form begin verification on its own. Any other value
                // leaves AutoVerify unchanged.
                if (ParameterList.Count > 1)
                    if (ParameterList[1] != null && ParameterList[1].ToString() == "START")
                        Frm.AutoVerify = xANP200111.AutoStart.Yes;

                // Index 2 values 0, 1 and 2 map to All, Suppliers and Clients. When index 2 is
                // present but null or another value, Origin stays at the form's default. All is
                // forced only when the list has two elements or fewer.
                if (ParameterList.Count > 2)
                {
                    if (ParameterList[2] != null)
                    {
                        if (ParameterList[2].ToString() == "0")
                            Frm.Origin = xANP200111.OriginType.All;
                        else if (ParameterList[2].ToString() == "1")
                            Frm.Origin = xANP200111.OriginType.Suppliers;
                        else if (ParameterList[2].ToString() == "2")
                            Frm.Origin = xANP200111.OriginType.Clients;
                    }
                }
                else
                {
                    //Por defecto se cargarán todos los registros.
                    Frm.Origin = xANP200111.OriginType.All;
                }

                // Only "0" at index 3 hides the relation. Any other value keeps the default of
                // Yes.
                if (ParameterList.Count > 3)
                {
                    //Por defecto se mostrará la relación con resultados.

                    if (ParameterList[3].ToString() == "0")
                        Frm.VerRelacion = xANP200111.VerRelacionType.No;
                }

                // Index 4 "1" enables mail sending, and any other non-null value disables it.
                if (ParameterList.Count > 4)
                {
                    //Por defecto se verificaran el envío de los Emails.
                    if (ParameterList[4] != null)
                        Frm.SendMail = ParameterList[4].ToString() == "1" ? true : false;
                }

                // Index 5 values 1 and 2 select JustNew and OnlyNewAndWithoutIncident, and any
                // other non-null value selects All. Example: ["1","START","2","1","0","2"] gives
                // Article 69-B, auto verify, Clients, relation shown, no mail, and
                // OnlyNewAndWithoutIncident.
                if (ParameterList.Count > 5)
                {
                    if (ParameterList[5] != null)
                    {
                        if (ParameterList[5].ToString() == "1")
                            Frm.JustNew = xANP200111.TypeMail.JustNew;
                        else if (ParameterList[5].ToString() == "2")
                            Frm.JustNew = xANP200111.TypeMail.OnlyNewAndWithoutIncident;
                        else
                            Frm.JustNew = xANP200111.TypeMail.All;
                    }
                }

                performForm(Frm);
            }
            else
            {
                MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Uses the same first three positions as performArticulo69Persolizado, here for
        /// xANP200211. Article is at index 0, START at index 1 and origin at index 2. There are no
        /// relation or mail options.
        /// </summary>
        private void performArticulo69Persolizado2(List<string> ParameterList)
        {
            if (ParameterList != null)
            {
                var Frm = new xANP200211();

                //Se compara si trae ya un parámetro de configuración para seleccionar el articulo
                if (ParameterList[0].ToString() == "0")
                {
                    Frm.CurrentArticle = xANP200211.ArticleType.Articulo69;
                    Frm.Text = "Articulo 69";
                }

                if (ParameterList[0].ToString() == "1")
                {
                    Frm.CurrentArticle = xANP200211.ArticleType.Articulo69B;
                    Frm.Text = "Articulo 69-B";
                }

                if (ParameterList.Count > 1)
                    if (ParameterList[1] != null && ParameterList[1].ToString() == "START")
                        Frm.AutoVerify = xANP200211.AutoStart.Yes;

                if (ParameterList.Count > 2)
                {
                    if (ParameterList[2] != null)
                    {
                        if (ParameterList[2].ToString() == "0")
                            Frm.Origin = xANP200211.OriginType.All;
                        else if (ParameterList[2].ToString() == "1")
                            Frm.Origin = xANP200211.OriginType.Suppliers;
                        else if (ParameterList[2].ToString() == "2")
                            Frm.Origin = xANP200211.OriginType.Clients;
                    }
                }
                else
                {
                    //Por defecto se cargarán todos los registros.
                    Frm.Origin = xANP200211.OriginType.All;
                }

                performForm(Frm);
            }
            else
            {
                MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Index 0 selects Article 69 or 69-B for the consolidated form xANP200112. Index 1 is read
        /// only when the list has exactly two elements. There, "0" turns off DetalladoFacturacion
        /// and any other value turns it on. With three or more elements, index 1 is ignored.
        /// </summary>
        private void performArticulo69And69BConcentrado(List<string> ParameterList)
        {
            if (ParameterList != null)
            {
                var Frm = new xANP200112();

                //Se compara si trae ya un parámetro de configuración para seleccionar el articulo
                if (ParameterList[0].ToString() == "0")
                {
                    Frm.CurrentArticle = xANP200112.ArticleType.Articulo69;
                    Frm.Text = "Articulo 69 Concentrado";
                }

                if (ParameterList[0].ToString() == "1")
                {
                    Frm.CurrentArticle = xANP200112.ArticleType.Articulo69B;
                    Frm.Text = "Articulo 69-B Concentrado";
                }

                if (ParameterList.Count == 2)
                {
                    if (ParameterList[1].ToString() == "0")
                    {
                        Frm.DetalladoFacturacion = false;
                    }
                    else
                    {
                        Frm.DetalladoFacturacion = true;
                    }
                }

                performForm(Frm);
            }
            else
            {
                MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void performConfigurarXMLConcentrado()
        {
            // The consolidated XML configuration form takes no parameters.
            var Frm = new xANP200113();
            performForm(Frm);
        }

        /// <summary>
        /// A non-empty list puts xANC340010 in automatic mode and hands it the parameters. A null
        /// or empty list opens it in manual mode with no parameters.
        /// </summary>
        private void performEnvioSolicitud(List<string> ParameterList)
        {
            var Frm = new xANC340010();

            if (ParameterList != null && ParameterList.Count > 0)
            {
                Frm.IsAuto = true;
                Frm.ParameterList = ParameterList;
                performForm(Frm);
            }
            else
            {
                Frm.IsAuto = false;
                Frm.ParameterList = null;
                performForm(Frm);
            }
        }

        /// <summary>
        /// Same automatic/manual switch as performEnvioSolicitud, applied to the xANC340012 form.
        /// </summary>
        private void performEnvioSolicitudWS(List<string> ParameterList)
        {
            var Frm = new xANC340012();

            if (ParameterList != null && ParameterList.Count > 0)
            {
                Frm.IsAuto = true;
                Frm.ParameterList = ParameterList;
                performForm(Frm);
            }
            else
            {
                Frm.IsAuto = false;
                Frm.ParameterList = null;
                performForm(Frm);
            }
        }

        /// <summary>
        /// Requires permission flag 6. A null permission result returns silently, while a false
        /// flag shows a message. The list needs at least two entries: LoadByUser at index 0 and
        /// AutoStart at index 1. Index 2 is read as the request number through Convert.ToInt32, so
        /// non-numeric text throws. BusquedaCancelado defaults to 1 when index 3 is absent.
        /// </summary>
        private void performMonitorSAT(List<string> ParameterList)
        {
            var gu = new CLS_PermissionBAL().GetUserPermissionsOverAuditaNet();
            if (gu == null) return;
            if (!gu[6])
            {
                MessageBox.Show("Este usuario no tiene permisos para ejecutar el Monitor de Solicitudes SAT", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (ParameterList != null)
            {
                var Frm = new xANC350010();
                Frm.LoadByUser = ParameterList[0].ToString() == "1";
                Frm.AutoStart = ParameterList[1].ToString() == "1";
                if (ParameterList.Count > 2) Frm.NumDoc_Solicitud = Convert.ToInt32(ParameterList[2].ToString());
                if (ParameterList.Count > 3) Frm.BusquedaCancelado = Convert.ToInt32(ParameterList[3].ToString()); else Frm.BusquedaCancelado = 1;
                var m_SATWS = new CLS_SATWSProcess();
                var tag = m_SATWS.CreateTagForm("Monitor Solicitudes SAT (WS)", CONFIG.ProjectCode);
                Frm.Text = tag;
                Frm.Tag = tag;
                // Text and Tag are already set at this point even when the tag is empty. An empty
                // tag shows nothing. Otherwise, Application.Run starts a message loop with Frm as
                // the main form when LoadedFromApplicationEvents is set, and ShowDialog opens it
                // modally in every other case.
                if (!string.IsNullOrEmpty(tag) && LoadedFromApplicationEvents)
                {
                    Application.Run(Frm);
                }
                if (!string.IsNullOrEmpty(tag) && !LoadedFromApplicationEvents)
                {
                    Frm.ShowDialog();
                }
            }
            else
            {
                MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Same permission check and parameter layout as performMonitorSAT, here for xANC350011. It
        /// always uses Application.Run, and only after a non-empty tag is returned.
        /// </summary>
        private void performMonitorSATWS(List<string> ParameterList)
        {
            var gu = new CLS_PermissionBAL().GetUserPermissionsOverAuditaNet();
            if (gu == null) return;
            if (!gu[6])
            {
                MessageBox.Show("Este usuario no tiene permisos para ejecutar el Monitor de Solicitudes SAT", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (ParameterList != null)
            {
                var Frm = new xANC350011();
                Frm.LoadByUser = ParameterList[0].ToString() == "1";
                Frm.AutoStart = ParameterList[1].ToString() == "1";
                if (ParameterList.Count > 2) Frm.NumDoc_Solicitud = Convert.ToInt32(ParameterList[2].ToString());
                if (ParameterList.Count > 3) Frm.BusquedaCancelado = Convert.ToInt32(ParameterList[3].ToString()); else Frm.BusquedaCancelado = 1;
                var m_SATWS = new CLS_SATWSProcess();
                var tag = m_SATWS.CreateTagForm("Monitor Solicitudes SAT (WS)", CONFIG.ProjectCode);
                if (!string.IsNullOrEmpty(tag))
                {
                    Frm.Text = tag;
                    Frm.Tag = tag;
                    Application.Run(Frm);
                }
            }
            else
            {
                MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The multi-company monitor has no request number, so index 2 is BusquedaCancelado, which
        /// defaults to 1. The tag is built with "Multiempresa" instead of the project code, and the
        /// form opens modally.
        /// </summary>
        private void performMonitorSATMultiempresa(List<string> ParameterList)
        {
            var gu = new CLS_PermissionBAL().GetUserPermissionsOverAuditaNet();
            if (gu == null) return;
            if (!gu[6])
            {
                MessageBox.Show("Este usuario no tiene permisos para ejecutar el Monitor de Solicitudes SAT", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (ParameterList != null)
            {
                var Frm = new xANC450010();
                Frm.LoadByUser = ParameterList[0].ToString() == "1";
                Frm.AutoStart = ParameterList[1].ToString() == "1";
                if (ParameterList.Count > 2) Frm.BusquedaCancelado = Convert.ToInt32(ParameterList[2].ToString()); else Frm.BusquedaCancelado = 1;
                var m_SATWS = new CLS_SATWSProcess();
                var tag = m_SATWS.CreateTagForm("Monitor Solicitudes SAT (WS)", "Multiempresa");
                if (!string.IsNullOrEmpty(tag))
                {
                    Frm.Text = tag;
                    Frm.Tag = tag;
                    Frm.ShowDialog();
                }
            }
            else
            {
                MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Same as performMonitorSATMultiempresa but for xANC450011, and it is shown through
        /// Application.Run instead of ShowDialog.
        /// </summary>
        private void performMonitorSATMultiempresaWS(List<string> ParameterList)
        {
            var gu = new CLS_PermissionBAL().GetUserPermissionsOverAuditaNet();
            if (gu == null) return;
            if (!gu[6])
            {
                MessageBox.Show("Este usuario no tiene permisos para ejecutar el Monitor de Solicitudes SAT", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (ParameterList != null)
            {
                var Frm = new xANC450011();
                Frm.LoadByUser = ParameterList[0].ToString() == "1";
                Frm.AutoStart = ParameterList[1].ToString() == "1";
                if (ParameterList.Count > 2) Frm.BusquedaCancelado = Convert.ToInt32(ParameterList[2].ToString()); else Frm.BusquedaCancelado = 1;
                var m_SATWS = new CLS_SATWSProcess();
                var tag = m_SATWS.CreateTagForm("Monitor Solicitudes SAT (WS)", "Multiempresa");
                if (!string.IsNullOrEmpty(tag))
                {
                    Frm.Text = tag;
                    Frm.Tag = tag;
                    Application.Run(Frm);
                }
            }
            else
            {
                MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Has no null check and no permission check, and it needs at least two entries. Here
        /// BusquedaCancelado is a bool: index 3 "1" sets true and any other value sets false. With
        /// fewer than four entries it stays at the form's default.
        /// </summary>
        private void performDecargaSATWS(List<string> ParameterList)
        {
            var Frm = new xANC360010();
            Frm.LoadByUser = ParameterList[0].ToString() == "1";
            Frm.AutoStart = ParameterList[1].ToString() == "1";
            if (ParameterList.Count > 2)
            {
                Frm.NumDoc_Solicitud = Convert.ToInt32(ParameterList[2].ToString());
            }

            if (ParameterList.Count > 3)
            {
                if (ParameterList[3].ToString() == "1")
                    Frm.BusquedaCancelado = true;
                else
                    Frm.BusquedaCancelado = false;
            }

            var m_SATWS = new CLS_SATWSProcess();
            var tag = m_SATWS.CreateTagForm("Descargas SAT (WS)", CONFIG.ProjectCode);

            // An empty tag leaves the form unshown and undisposed, and no message is given.
            if (!string.IsNullOrEmpty(tag))
            {
                Frm.Text = tag;
                Frm.Tag = tag;
                Frm.ShowDialog();
            }
        }
    }
}
