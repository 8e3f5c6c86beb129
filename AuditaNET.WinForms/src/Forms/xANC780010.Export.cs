/*
 * Exports a set of selected comprobante rows, each identified by a UUID column, either as one PDF
 * file per row into a folder the user picks or as a single Excel workbook. The PDF path looks up
 * the master record for each UUID, skips rows whose lookup returns not-found text or whose detail
 * has no CFD seal, and counts them. For each remaining row it writes the stored PDF attachment if
 * there is one, and otherwise renders one of two preloaded Crystal Reports chosen by origin. It
 * then reports how many rows were skipped. The Excel path binds the table to a hidden grid on the
 * form and passes that grid to an Excel export helper. Dispose releases the designer components
 * container before the base form.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LORVAVEX.MINETRA.CoreFoundation.eBook;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.MINETRA.WinForms.Common.Classes;
using LORVAVEX.MINETRA.WinForms.eBook;
using LORVAVEX.PROCNASA;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms
{
    public partial class xANC780010 : eBookGeneralRibbonForm
    {
        #region Otras Funciones y Procedimientos

        /// <summary>
        /// Writes one PDF per row into a chosen folder. It does nothing if the table is null or
        /// empty, or if the folder dialog leaves no path, as when it is cancelled. Any exception
        /// ends the whole export and is shown in a message box instead of being rethrown.
        /// </summary>
        private void ExportarPDF(DataTable ComprobantesaDescargar)
        {
            try
            {
                string Mensaje = "";
                // The first counter is for rows rejected at master lookup, and the second for rows
                // whose detail is missing or unsealed. Their sum drives the closing message.
                int noDescargados = 0;
                int noDescargadosDetalle = 0;
                if (ComprobantesaDescargar != null && ComprobantesaDescargar.Rows.Count > 0)
                {
                    string directory = "";
                    FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                    folderBrowserDialog1.ShowDialog();
                    // Whether to continue depends only on SelectedPath. An empty path ends the
                    // method without any message.
                    directory = folderBrowserDialog1.SelectedPath;
                    if (!string.IsNullOrEmpty(directory))
                    {
                        // The wait form is opened only when none is visible, so it is never opened
                        // twice.
                        if (!splashScreenManager1.IsSplashFormVisible)
                        {
                            splashScreenManager1.ShowWaitForm();
                            splashScreenManager1.SetWaitFormCaption("Exportando PDF");
                            splashScreenManager1.SetWaitFormDescription("...");
                        }
                        // Both report definitions are resolved by name from the current settings
                        // and loaded once from the RPT folder under the startup path. Each row
                        // then only sets a parameter and exports, without reloading a report.
                        CLS_ReportBAL reportBAL = new CLS_ReportBAL();
                        CLS_ReportInfo comprobanteReportComprobanteInfo = reportBAL.GetReport(this.CurrentSettings.ReportNamegComprobante);
                        CLS_ReportInfo comprobanteReportRecibosInfo = reportBAL.GetReport(this.CurrentSettings.ReportNamegRecibos);
                        string comprobanteRecibosFileName = reportBAL.GetRPTFilePath(System.IO.Path.Combine(Application.StartupPath, "RPT"), comprobanteReportRecibosInfo.Id);
                        string comprobanteFileName = reportBAL.GetRPTFilePath(System.IO.Path.Combine(Application.StartupPath, "RPT"), comprobanteReportComprobanteInfo.Id);
                        CrystalDecisions.CrystalReports.Engine.ReportDocument comprobanteReportDocument = CLS_Report.LoadRPT(comprobanteFileName, null);
                        CrystalDecisions.CrystalReports.Engine.ReportDocument comprobanteRecibosReportDocument = CLS_Report.LoadRPT(comprobanteRecibosFileName, null);
                        Double TipoDeCambio = 0;
                        string Version = "";
                        string outputFileName = "";
                        string RutaImparesa = "";
                        // Each row points this at one of the two documents loaded above, so no
                        // extra report is opened.
                        CrystalDecisions.CrystalReports.Engine.ReportDocument comprobanteReporttipo = null;
                        CLS_QRCodeBAL m_QRCodeBAL = new CLS_QRCodeBAL();
                        CLS_gComprobanteInfo schemaComprobante = new CLS_gComprobanteInfo();
                        CLS_gMaestraSAT_BAL saybal = new CLS_gMaestraSAT_BAL();
                        for (int i = 0; i <= ComprobantesaDescargar.Rows.Count - 1; i++)
                        {
                            // Progress is 1-based: the third of ten rows shows "3 de 10".
                            splashScreenManager1.SetWaitFormDescription(string.Format("{0} de {1}", i + 1, ComprobantesaDescargar.Rows.Count));
                            string Uuid = ComprobantesaDescargar.Rows[i]["UUID"].ToString();
                            CLS_gMaestraInfo gMaestraItem = saybal.GetCFDIByUUID(Uuid);
                            if (gMaestraItem != null)
                            {
                                // A null exchange rate becomes 0 and a null version becomes an
                                // empty string, so the QR builder and the file-name formatter
                                // always get a value.
                                if (gMaestraItem.TipoDeCambio != null)
                                {
                                    TipoDeCambio = Convert.ToDouble(gMaestraItem.TipoDeCambio.ToString());
                                }
                                else
                                {
                                    TipoDeCambio = 0;
                                }
                            }
                            if (gMaestraItem != null)
                            {
                                if (gMaestraItem.Version != null)
                                {
                                    Version = gMaestraItem.Version.ToString();
                                }
                                else
                                {
                                    Version = "";
                                }
                            }
                            // The normalized values are stored on the item because the output name
                            // and the QR code both read them from it.
                            gMaestraItem.TipoDeCambio = TipoDeCambio;
                            gMaestraItem.VersionCFDI = Version;
                            // The name comes from the master BAL using the configured output name
                            // format, with ".PDF" appended. Two rows that format to the same name
                            // write to the same path.
                            outputFileName = string.Format("{0}.PDF", this.CurrentSettings.m_gMaestraBAL.GetMaestraOutputFileName(gMaestraItem, this.CurrentSettings.OutputNameFormat));
                            RutaImparesa = System.IO.Path.Combine(directory, outputFileName);
                            // The lookup marks missing data with text in its fields, not with
                            // null. Each of these three cases counts as one file not downloaded.
                            if (gMaestraItem.uuid == "No se encontro el UUID")
                            {
                                noDescargados = noDescargados + 1;
                                continue;
                            }
                            else if (gMaestraItem.RazonSocialEmisor == "No se encontro el RFC")
                            {
                                noDescargados = noDescargados + 1;
                                continue;
                            }
                            else if (gMaestraItem.RazonSocialReceptor == "No se encontro el RFC")
                            {
                                noDescargados = noDescargados + 1;
                                continue;
                            }
                            else
                            {
                                // A row whose master ID is 0 is skipped without being counted, so
                                // the closing message does not include it.
                                if (gMaestraItem.ID == 0)
                                {
                                    continue;
                                }
                                // The detail comprobante is loaded by master ID. A null result or
                                // an empty SelloCFD adds one to the detail counter, and no file is
                                // written.
                                schemaComprobante = this.CurrentSettings.ComprobanteBAL.GetEntityObject(gMaestraItem.ID);
                                if (schemaComprobante != null)
                                {
                                    if (!string.IsNullOrEmpty(schemaComprobante.SelloCFD))
                                    {
                                        // A QR code is built under this book and master ID from
                                        // the seal, total, exchange rate, version, both RFCs and
                                        // the UUID. It is deleted again after the file is written,
                                        // so it exists only during this row's export.
                                        if (schemaComprobante != null)
                                            m_QRCodeBAL.BuildAndInsertQRCode(this.BookId, gMaestraItem.ID, gMaestraItem.Total, gMaestraItem.TipoDeCambio, gMaestraItem.VersionCFDI, schemaComprobante.SelloCFD, gMaestraItem.RFCEmisor, gMaestraItem.RFCReceptor, gMaestraItem.uuid, 2);
                                        // A stored attachment takes precedence, and its bytes are
                                        // written straight to the path. If the attachment cannot
                                        // be found, nothing is written for this row and it is not
                                        // counted.
                                        if (gMaestraItem.IdPDF > 0)
                                        {
                                            CLS_FileAttachInfo fileAttachInfo = new CLS_FileAttachInfo();
                                            CLS_FileAttach fileAttachBAL = new CLS_FileAttach();
                                            fileAttachInfo = fileAttachBAL.GetFileAttach(gMaestraItem.IdPDF, true);
                                            if (fileAttachInfo != null && fileAttachInfo.Id > 0)
                                            {
                                                CLS_FileAccess.WriteFile(RutaImparesa, fileAttachInfo.FileData);
                                            }
                                        }
                                        else
                                        {
                                            // Both sides are trimmed before comparing. "Recibos de
                                            // Nómina" selects the payroll-receipt report, and any
                                            // other origin selects the general comprobante report.
                                            if (string.Equals(gMaestraItem.Origen.Trim(), "Recibos de Nómina".Trim()))
                                                comprobanteReporttipo = comprobanteRecibosReportDocument;
                                            else
                                                comprobanteReporttipo = comprobanteReportDocument;
                                            // @gMaestraIds gets only this row's ID, so each export
                                            // contains just the current record.
                                            comprobanteReporttipo.SetParameterValue("@gMaestraIds", gMaestraItem.ID.ToString());
                                            comprobanteReporttipo.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, RutaImparesa);
                                        }
                                        m_QRCodeBAL.DeleteQRCode(this.BookId, gMaestraItem.ID);
                                    }
                                    else if (string.IsNullOrEmpty(schemaComprobante.SelloCFD))
                                    {
                                        noDescargadosDetalle = noDescargadosDetalle + 1;
                                    }
                                }
                                else
                                {
                                    noDescargadosDetalle = noDescargadosDetalle + 1;
                                    continue;
                                }

                            }
                        }
                        // Both documents are closed and disposed once the loop ends, since they
                        // were shared by all rows.
                        comprobanteReportDocument.Close();
                        comprobanteReportDocument.Dispose();
                        comprobanteReportDocument = null;
                        comprobanteRecibosReportDocument.Close();
                        comprobanteRecibosReportDocument.Dispose();
                        comprobanteRecibosReportDocument = null;
                        // The wait form is closed before the summary so the message box is not
                        // hidden behind it.
                        if (this.splashScreenManager1.IsSplashFormVisible)
                        {
                            this.splashScreenManager1.CloseWaitForm();
                        }
                        if (!string.IsNullOrEmpty(Mensaje))
                        {
                            throw new Exception(Mensaje);
                        }
                        // The message depends on the total. For example, 1 gives the singular
                        // text, 3 gives "No se descargaron 3 archivos.", and 0 gives the success
                        // message.
                        int NOdescargados = noDescargados + noDescargadosDetalle;
                        if (NOdescargados == 1)
                            MessageBox.Show("Descarga completada, No se descargo " + NOdescargados + " archivo.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (NOdescargados > 1)
                            MessageBox.Show("Descarga completada, No se descargaron " + NOdescargados + " archivos.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (NOdescargados == 0)
                            MessageBox.Show("Archivos descargados correctamente.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                // The user sees the message and stack trace in an information box, and the finally
                // block still closes the wait form.
                MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                // This runs on every exit, including after an exception, so the wait form does not
                // stay open.
                if (this.splashScreenManager1.IsSplashFormVisible)
                {
                    this.splashScreenManager1.CloseWaitForm();
                }
            }
        }

        /// <summary>
        /// Saves the table as one Excel file through a save dialog that offers .xlsx and .xls. The
        /// stored dialog result is not used; only an empty FileName stops the export.
        /// </summary>
        private void ExportarEXCEL(DataTable ComprobantesaDescargar)
        {
            try
            {
                if (ComprobantesaDescargar != null && ComprobantesaDescargar.Rows.Count > 0)
                {
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Title = "Guardar archivo de Excel";
                    saveFileDialog1.Filter = "Documentos de Excel(.xlsx)|*.xlsx|Documentos de Excel 97(.xls)|*.xls";
                    DialogResult valor = saveFileDialog1.ShowDialog();
                    string directory = saveFileDialog1.FileName;
                    if (!string.IsNullOrEmpty(directory))
                    {
                        // The export helper takes a grid control, so the table is bound to a new
                        // grid with a GridView. The grid is added to the form and hidden.
                        DevExpress.XtraGrid.GridControl gridControlExcel = new DevExpress.XtraGrid.GridControl();
                        GridView gridViewExcel = new GridView(gridControlExcel);
                        Controls.Add(gridControlExcel);
                        gridControlExcel.Visible = false;
                        // Columns.Remove works on the caller's own table, so both columns are gone
                        // afterwards. It throws if either column is absent, so the table must
                        // still hold both when this runs.
                        ComprobantesaDescargar.Columns.Remove("AGRUPACIONIDSAT");
                        ComprobantesaDescargar.Columns.Remove("IDPDF");
                        gridControlExcel.DataSource = ComprobantesaDescargar;

                        CLS_Excel.ExportDx2ExcelFile(gridControlExcel, directory);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only written to the console, so the user gets no message if the
                // export fails.
                Console.WriteLine("Excepción: " + ex.Message);
            }
        }
        #endregion

        #region Diseño Automático

        /// <summary>
        /// Designer-generated disposal: the components container is disposed only when disposing is
        /// true, and the base form is always disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
