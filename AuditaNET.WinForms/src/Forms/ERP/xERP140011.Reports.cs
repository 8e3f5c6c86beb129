/*
 * Event handlers for a form whose grids compare payment documents with SAT data. It colours
 * invoice-grid cells named in a row's TipoError text and counts matching rows in the report grid's
 * custom total summaries. It opens related forms, exports a grid to .xlsx, and sends forced or
 * removed manual reconciliations to a business layer on a new thread. CallBack_GralCallBack then
 * handles the reported steps: BEGIN, SHOWSPLASH, FORCE, ERROR and FINISHED drive the splash, the
 * cursor, the bEnableEvents flag, and the grid and dsGeneral updates. The summary counters and
 * bEnableEvents are form fields shared across these handlers.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using LORVAVEX.MINETRA.WinForms;

using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.ERP;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.ERP;
#endregion

#region Header
/*------------------------------------------------------------------------------
// Nombre       : xERP1400110
// Sistema      : LORVAVEX.MINETRA.Satelites.AuditaNET.WINForms
// Ensamblador  : LORVAVEX.MINETRA.Satelites.AuditaNET.WINForms
// Propósito    : Ribbon page de Resultado
// Fecha        : 2022/03/07
//------------------------------------------------------------------------------*/

#endregion

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.ERP
{
    public partial class xERP140011 : eBookGeneralRibbonForm
    {
        #region TableEvents

        /// <summary>
        /// Colours a cell when its column name occurs in the row's TipoError text, using one colour
        /// for each company/SAT column pair. For example, if TipoError holds "ImportePagado", the
        /// ImportePagado cell is painted Thistle. Contains is a substring test, so a TipoError
        /// holding only "ImportePagadoSAT" also matches the ImportePagado column, and both cells of
        /// that pair get coloured.
        /// </summary>
        private void FacturasgridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            try
            {

                GridView View = sender as GridView;
                // The auto-filter row has no data behind it, so there is no TipoError value to
                // test.
                if (View.IsFilterRow(e.RowHandle)) return;

                switch (e.Column.FieldName)
                {
                    case "MonedaDR":
                    case "MonedaDRSAT":
                        // If TipoError is null, ToString throws. The empty catch below absorbs
                        // that and the cell keeps its default style.
                        if (View.GetRowCellValue(e.RowHandle, View.Columns["TipoError"]).ToString().Contains(e.Column.FieldName))
                            MarcarErrores(e, Color.Turquoise);
                        break;
                    case "ImportePagado":
                    case "ImportePagadoSAT":
                        if (View.GetRowCellValue(e.RowHandle, View.Columns["TipoError"]).ToString().Contains(e.Column.FieldName))
                            MarcarErrores(e, Color.Thistle);
                        break;
                    case "ImporteFactura":
                    case "ImporteFacturaSAT":
                        if (View.GetRowCellValue(e.RowHandle, View.Columns["TipoError"]).ToString().Contains(e.Column.FieldName))
                            MarcarErrores(e, Color.MediumAquamarine);
                        break;
                    case "UUIDFactura":
                    case "UUIDFacturaSAT":
                        if(View.GetRowCellValue(e.RowHandle, View.Columns["TipoError"]).ToString().Contains(e.Column.FieldName))
                            MarcarErrores(e, Color.YellowGreen);
                        break;
                    case "MetodoPago":
                    case "MetodoPagoSAT":
                        if (View.GetRowCellValue(e.RowHandle, View.Columns["TipoError"]).ToString().Contains(e.Column.FieldName))
                            MarcarErrores(e, Color.Khaki);
                        break;
                    case "RFC":
                    case "RFCEmisorSAT":
                        if (View.GetRowCellValue(e.RowHandle, View.Columns["TipoError"]).ToString().Contains(e.Column.FieldName))
                            MarcarErrores(e, Color.Tan);
                        break;
                }

            }
            catch (Exception)
            {

            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Shows the three total summary values already computed by the grid columns, which are the
        /// number of payments and the two existence counts, in a ResultControl dialog.
        /// Convert.ToInt32 turns a null summary into 0. A value that cannot be converted raises an
        /// exception, which ends in the message box below.
        /// </summary>
        private void ResumenbarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                int Pagos = Convert.ToInt32(NoDocumentoPagoColumn.SummaryItem.SummaryValue);
                int ExisteSAT = Convert.ToInt32(ValidarExistencia.SummaryItem.SummaryValue);
                int ExisteEmpresa = Convert.ToInt32(ExistEmpresaColumn.SummaryItem.SummaryValue);

                ResultControl Control = new ResultControl(Pagos, ExisteSAT, ExisteEmpresa);
                XtraDialog.Show(Control, "Resultados", MessageBoxButtons.OK);

            }
            catch (System.Exception res)
            {
                MessageBox.Show(string.Format("ResumenbarButtonItem_ItemClick: {0}", res.Message),
                                "Informacion",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Exports ALLgridView to an .xlsx file through ExportToExceltoPdf, passing false as its
        /// last argument. While bEnableEvents is false the click does nothing, so a second click
        /// during an export is ignored.
        /// </summary>
        private void ExcelDetalladobarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (bEnableEvents == true)
                {
                    bEnableEvents = false;
                    this.Cursor = Cursors.WaitCursor;

                    if (ALLgridControl != null)
                    {
                        using (SaveFileDialog SaveDialog = new SaveFileDialog())
                        {
                            SaveDialog.Filter = "Excel (2010) (.xlsx)|*.xlsx";

                            // Any result other than Cancel uses the file name chosen in the
                            // dialog.
                            if (SaveDialog.ShowDialog() != DialogResult.Cancel)
                            {
                                ExportToExceltoPdf(SaveDialog.FileName, ALLgridView, ALLgridControl, false);
                            }
                        }
                    }
                }
            }
            catch (System.Exception res)
            {
                MessageBox.Show(string.Format("ExcelDetalladobarButtonItem_ItemClick: {0}", res.Message),
                                "Informacion",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
            finally
            {
                bEnableEvents = true;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens xERP150010 with the same date range and, when the report grid has rows, a copy of
        /// its DataTable. DataTable.Copy duplicates structure and rows, so changes made in the new
        /// form do not reach this grid's data source.
        /// </summary>
        private void CompararAuditbarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {

                // The explicit cast throws if DataSource is not a DataTable. That exception ends
                // in the message box of the catch.
                System.Data.DataTable table = (System.Data.DataTable)ReportegridControl.DataSource;
                xERP150010 form = new xERP150010();

                form.FInicio = this.FInicio;
                form.FFin = this.FFin;
                if (table != null)
                {
                    if (table.Rows.Count > 0)
                    {
                        form.dtPagos = table.Copy();
                        // This clears only the local reference. The grid still holds its table.
                        table = null;
                    }
                }
                form.Show();


            }
            catch (Exception res)
            {
                MessageBox.Show(string.Format("barButtonItem1_ItemClick:{0}", res.Message));
            }
        }

        /// <summary>
        /// Opens xANC660010 non-modally for the form's FInicio–FFin range. If a date cannot be
        /// converted, the exception is shown and no form opens.
        /// </summary>
        private void VerPagosBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                xANC660010 form = new xANC660010();
                form.FechaInicio = Convert.ToDateTime(FInicio);
                form.FechaFin = Convert.ToDateTime(FFin);
                form.Show();


            }
            catch (Exception res)
            {
                MessageBox.Show(string.Format("barButtonItem1_ItemClick:{0}", res.Message));
            }
        }

        private void FacturasgridView_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {            
            
        }

        /// <summary>
        /// Opens xERP170010 modally for the book named "PagosConciliados".
        /// </summary>
        private void FilterbarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                xERP170010 form = new xERP170010();
                form.BookNameToValidate = "PagosConciliados";
                form.ShowDialog();

            }
            catch (Exception res)
            {
                MessageBox.Show(string.Format("SaveFilterBarButtonItem_ItemClick:{0}", res.Message));
            }
        }

        /// <summary>
        /// Builds the custom total summaries of four columns. Each total counts the rows whose cell
        /// text equals one exact value: ExisteSAT "EXISTE", ExisteEmpresa "SI", DatosCorrectos "SI"
        /// and EstatusPagoSAT "VIGENTE". The grid calls Start once, Calculate once per row and
        /// Finalize once, and the running count sits in a form field between those calls. Example:
        /// ExisteSAT values EXISTE, NO EXISTE, EXISTE give Start 0, then 1, 1, 2, and Finalize sets
        /// TotalValue to 2. The comparison is case-sensitive, so "existe" is not counted.
        /// </summary>
        private void ReportegridView_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            try
            {
                GridView View = sender as GridView;
                // Group summaries are not handled and keep their default result.
                if (e.IsTotalSummary)
                {
                    GridSummaryItem sumItem = e.Item as GridSummaryItem;
                    switch ((e.Item as GridSummaryItem).FieldName)
                    {
                        case "ExisteSAT":
                            if (sumItem.FieldName == "ExisteSAT")
                            {

                                // The same Start/Calculate/Finalize pattern repeats for the other
                                // three fields, each with its own counter field.
                                switch (e.SummaryProcess)
                                {
                                    case CustomSummaryProcess.Start:
                                        // Resetting at Start keeps a recalculation, for example
                                        // after filtering, from adding to the previous total.
                                        sumExisteSAT = 0;
                                        break;
                                    case CustomSummaryProcess.Calculate:
                                        string ExisteSAT = Convert.ToString(View.GetRowCellValue(e.RowHandle, "ExisteSAT"));
                                        if (ExisteSAT == "EXISTE")
                                            sumExisteSAT = sumExisteSAT + 1;
                                        break;
                                    case CustomSummaryProcess.Finalize:
                                        e.TotalValue = sumExisteSAT;

                                        break;
                                }



                            }
                            break;

                        case "ExisteEmpresa":

                            if (sumItem.FieldName == "ExisteEmpresa")
                            {

                                switch (e.SummaryProcess)
                                {
                                    case CustomSummaryProcess.Start:
                                        sumExisteEmpresa = 0;
                                        break;
                                    case CustomSummaryProcess.Calculate:
                                        string ExisteEmpresa = Convert.ToString(View.GetRowCellValue(e.RowHandle, "ExisteEmpresa"));
                                        if (ExisteEmpresa == "SI")
                                            sumExisteEmpresa = sumExisteEmpresa + 1;
                                        break;
                                    case CustomSummaryProcess.Finalize:
                                        e.TotalValue = sumExisteEmpresa;

                                        break;
                                }



                            }
                            break;
                        case "DatosCorrectos":

                            if (sumItem.FieldName == "DatosCorrectos")
                            {

                                switch (e.SummaryProcess)
                                {
                                    case CustomSummaryProcess.Start:
                                        sumDatosCorrectos = 0;
                                        break;
                                    case CustomSummaryProcess.Calculate:
                                        string DatosCorrectos = Convert.ToString(View.GetRowCellValue(e.RowHandle, "DatosCorrectos"));
                                        if (DatosCorrectos == "SI")
                                            sumDatosCorrectos = sumDatosCorrectos + 1;
                                        break;
                                    case CustomSummaryProcess.Finalize:
                                        e.TotalValue = sumDatosCorrectos;

                                        break;
                                }



                            }
                            break;
                        case "EstatusPagoSAT":

                            if (sumItem.FieldName == "EstatusPagoSAT")
                            {

                                switch (e.SummaryProcess)
                                {
                                    case CustomSummaryProcess.Start:
                                        sumEstatus = 0;
                                        break;
                                    case CustomSummaryProcess.Calculate:
                                        string EstatusPagoSAT = Convert.ToString(View.GetRowCellValue(e.RowHandle, "EstatusPagoSAT"));
                                        if (EstatusPagoSAT == "VIGENTE")
                                            sumEstatus = sumEstatus + 1;
                                        break;
                                    case CustomSummaryProcess.Finalize:
                                        e.TotalValue = sumEstatus;

                                        break;
                                }



                            }
                            break;
                    }




                }
            }
            catch
            {


            }
        }

        /// <summary>
        /// Manual reconciliation is only offered for a payment that SAT does not have. Every other
        /// value disables the button.
        /// </summary>
        private void ReportegridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                // The filter row holds no data, so the button state is left as it was.
                if (ReportegridView.IsFilterRow(ReportegridView.FocusedRowHandle)) return;

                btnConciliacionManual.Enabled = Convert.ToString(ReportegridView.GetFocusedRowCellValue("ExisteSAT")) == "NO EXISTE";
            }
            catch (Exception res)
            {
                MessageBox.Show(string.Format("ReportegridView_FocusedRowChanged:{0}", res.Message));
            }
        }

        /// <summary>
        /// Marks the selected payments as reconciled by force. A single selected row is rejected up
        /// front if it is "NO EXISTE" in SAT or its data is already correct. With several rows
        /// there is no up-front check, and the loop below keeps only the rows that exist in SAT
        /// with DatosCorrectos "NO".
        /// </summary>
        private void ForceBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                int[] selectRows = ReportegridView.GetSelectedRows();

                if (selectRows.Length == 0) return;
                if (selectRows.Length == 1 && (Convert.ToString(ReportegridView.GetRowCellValue(selectRows[0], "ExisteSAT")) == "NO EXISTE" ||
                                               Convert.ToString(ReportegridView.GetRowCellValue(selectRows[0], "DatosCorrectos")) == "SI"))
                {
                    MessageBox.Show("El complemento no puede ser Conciliado de manera forzada",
                                    "Información",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    return;
                }

                // Processing continues only when the dialog returns Yes and a non-blank
                // description was entered. Any other outcome returns silently.
                xERP190010 form = new xERP190010();
                form.ShowDialog();

                if (form.DialogResult == DialogResult.Yes)
                {
                    if (string.IsNullOrWhiteSpace(form.descripcion)) return;

                    var listConciliacionManualREPInfo = new List<CLS_ConciliacionManualREP_Info>();
                    foreach (int index in selectRows)
                    {
                        string ExisteSAT = Convert.ToString(ReportegridView.GetRowCellValue(index, "ExisteSAT"));
                        string DatosCorrectos = Convert.ToString(ReportegridView.GetRowCellValue(index, "DatosCorrectos"));
                        bool PagoConciliadoManual = Convert.ToBoolean(ReportegridView.GetRowCellValue(index, "PagoConciliadoManual"));

                        if (ExisteSAT == "EXISTE" && DatosCorrectos == "NO")
                        {
                            // Id stores the grid row handle. The FORCE branch of
                            // CallBack_GralCallBack writes the returned result back to
                            // ReportegridView at that handle.
                            CLS_ConciliacionManualREP_Info conciliacion = new CLS_ConciliacionManualREP_Info
                            {
                                Id = index,
                                UUID = Convert.ToString(ReportegridView.GetRowCellValue(index, "UUIDPagoSAT")),
                                Descripcion = form.descripcion,
                                NoDocumentoPago = Convert.ToString(ReportegridView.GetRowCellValue(index, "NoDocumentoPago")),
                                MensajeAnterior = Convert.ToString(ReportegridView.GetRowCellValue(index, "Mensajes")),
                                ErrorAnterior = Convert.ToString(ReportegridView.GetRowCellValue(index, "ErroresPago")),
                                Accion = "FORZADO"
                            };

                            listConciliacionManualREPInfo.Add(conciliacion);
                        }
                    }

                    if (listConciliacionManualREPInfo.Count > 0)
                    {
                        CLS_ConciliacionManualREP_BAL conciliacionManualREPBAL = new CLS_ConciliacionManualREP_BAL();
                        // The list is processed by AplicarConciliacionManual on a new thread
                        // started through CallBack.RunMethod, with CallBack passed along. The grid
                        // update happens later, in CallBack_GralCallBack, not here.
                        CallBack.RunMethod(new System.Threading.Thread(() => conciliacionManualREPBAL.AplicarConciliacionManual(CallBack, listConciliacionManualREPInfo)));
                    }
                    else {
                        MessageBox.Show("No se encontrarón complementos de pago válidos para conciliar de manera forzada",
                                    "Información",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    }



                }
            }
            catch (Exception res)
            {
                MessageBox.Show(string.Format("ForceBarButtonItem_ItemClick: {0}", res.Message));
            }
        }

        /// <summary>
        /// Shows the forced-reconciliation history of exactly one selected row. It is refused when
        /// more rows are selected or when that row's PagoConciliadoManual is false. The history
        /// DataSet is fetched synchronously by NoDocumentoPago and UUIDPagoSAT and handed to
        /// xERP200010.
        /// </summary>
        private void RecordBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                int[] selectRows = ReportegridView.GetSelectedRows();
                if (selectRows.Length == 0) return;
                if (selectRows.Length > 1)
                {
                    MessageBox.Show("Seleccione solo un registro",
                           "Información",
                           MessageBoxButtons.OK,
                           MessageBoxIcon.Information);
                    return;
                }

                if (!Convert.ToBoolean(ReportegridView.GetRowCellValue(selectRows[0], "PagoConciliadoManual")))
                {
                    MessageBox.Show("El Complemento de Pago no fue conciliado de manera forzada",
                           "Información",
                           MessageBoxButtons.OK,
                           MessageBoxIcon.Information);
                    return;

                }


                CLS_ConciliacionManualREP_BAL conciliacionManualREPBAL = new CLS_ConciliacionManualREP_BAL();

                DataSet dsHistorial = conciliacionManualREPBAL.getHistorialConciliacion(Convert.ToString(ReportegridView.GetRowCellValue(selectRows[0], "NoDocumentoPago")),
                                                                                             Convert.ToString(ReportegridView.GetRowCellValue(selectRows[0], "UUIDPagoSAT")));



                xERP200010 form = new xERP200010();
                form.dsGeneral = dsHistorial;
                form.ShowDialog();


            }
            catch (Exception res)
            {
                MessageBox.Show(string.Format("RecordBarButtonItem_ItemClick: {0}", res.Message));
            }
        }

        /// <summary>
        /// Persists the report grid layout to fileNameConfig with options when the form closes.
        /// This call is outside any try block.
        /// </summary>
        private void xERP140011_FormClosing(object sender, FormClosingEventArgs e)
        {
            ReportegridView.SaveLayoutToXml(fileNameConfig, options);
        }

        /// <summary>
        /// Removes a forced reconciliation. Because &amp;&amp; binds tighter than ||, a single row
        /// is rejected when ExisteSAT is "NO EXISTE", or when DatosCorrectos is "SI" and
        /// PagoConciliadoManual is false. Only rows that are "EXISTE", "SI" and manually reconciled
        /// are sent, with Accion "ELIMINADO".
        /// </summary>
        private void DeleteForceBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                int[] selectRows = ReportegridView.GetSelectedRows();

                if (selectRows.Length == 0) return;
                // Example: one row with ExisteSAT "EXISTE", DatosCorrectos "NO" and any flag
                // passes this check. The loop then skips it, so the "no valid complements" message
                // appears.
                if (selectRows.Length == 1 && (Convert.ToString(ReportegridView.GetRowCellValue(selectRows[0], "ExisteSAT")) == "NO EXISTE" ||
                                               Convert.ToString(ReportegridView.GetRowCellValue(selectRows[0], "DatosCorrectos")) == "SI" &&
                                               !Convert.ToBoolean(ReportegridView.GetRowCellValue(selectRows[0], "PagoConciliadoManual"))))
                {
                    MessageBox.Show("El complemento no fue conciliado de manera forzada",
                                    "Información",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    return;
                }

                xERP190010 form = new xERP190010();
                form.ShowDialog();

                // Same gate as forcing: only Yes with a non-blank description continues.
                if (form.DialogResult == DialogResult.Yes)
                {
                    if (string.IsNullOrWhiteSpace(form.descripcion)) return;

                    var listConciliacionManualREPInfo = new List<CLS_ConciliacionManualREP_Info>();
                    foreach (int index in selectRows)
                    {
                        string ExisteSAT = Convert.ToString(ReportegridView.GetRowCellValue(index, "ExisteSAT"));
                        string DatosCorrectos = Convert.ToString(ReportegridView.GetRowCellValue(index, "DatosCorrectos"));
                        bool PagoConciliadoManual = Convert.ToBoolean(ReportegridView.GetRowCellValue(index, "PagoConciliadoManual"));

                        if (ExisteSAT == "EXISTE" && DatosCorrectos == "SI" && PagoConciliadoManual)
                        {
                            CLS_ConciliacionManualREP_Info conciliacion = new CLS_ConciliacionManualREP_Info
                            {
                                Id = index,
                                UUID = Convert.ToString(ReportegridView.GetRowCellValue(index, "UUIDPagoSAT")),
                                Descripcion = form.descripcion,
                                NoDocumentoPago = Convert.ToString(ReportegridView.GetRowCellValue(index, "NoDocumentoPago")),
                                MensajeAnterior = Convert.ToString(ReportegridView.GetRowCellValue(index, "Mensajes")),
                                ErrorAnterior = Convert.ToString(ReportegridView.GetRowCellValue(index, "ErroresPago")),
                                Accion = "ELIMINADO"
                            };

                            listConciliacionManualREPInfo.Add(conciliacion);
                        }
                    }

                    if (listConciliacionManualREPInfo.Count > 0)
                    {
                        CLS_ConciliacionManualREP_BAL conciliacionManualREPBAL = new CLS_ConciliacionManualREP_BAL();
                        // Runs EliminarConciliacionManual on a new thread through CallBack. Row
                        // results come back by row handle, the same way as for forcing.
                        CallBack.RunMethod(new System.Threading.Thread(() => conciliacionManualREPBAL.EliminarConciliacionManual(CallBack, listConciliacionManualREPInfo)));
                    }
                    else
                    {
                        MessageBox.Show("No se encontrarón complementos de pago válidos para conciliar de manera forzada",
                                    "Información",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception res)
            {
                MessageBox.Show(string.Format("DeleteForceBarButtonItem_ItemClick: {0}", res.Message));
            }
        }

        /// <summary>
        /// Opens xERP180010 with Origen "Proveedores" and AutoFind true, seeded with the RFC,
        /// NoDocumentoPago and FechaPago of the selected row. Zero or several selected rows show
        /// the "select only one" message instead.
        /// </summary>
        private void btnConciliacionManual_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (ReportegridView.SelectedRowsCount == 1)
                {
                    int[] selectRows = ReportegridView.GetSelectedRows();

                    xERP180010 form = new xERP180010();
                    form.Origen = "Proveedores";
                    form.RFC = Convert.ToString(ReportegridView.GetRowCellValue(selectRows[0], "RFC"));
                    form.NoDocumento = Convert.ToString(ReportegridView.GetRowCellValue(selectRows[0], "NoDocumentoPago"));
                    // FechaPago is passed as text, so its format comes from the value's ToString.
                    form.FPago = Convert.ToString(ReportegridView.GetRowCellValue(selectRows[0], "FechaPago"));
                    form.AutoFind = true;

                    form.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Seleccione solo un registro",
                                   "Información",
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Information);
                }
            }
            catch (Exception res)
            {
                MessageBox.Show(string.Format("btnConciliacionManual_ItemClick: {0}",
                                               res.Message));
            }
        }
        #endregion

        #region CallBack
        /// <summary>
        /// Handles the steps reported by the background work, keyed by StepCustom. BEGIN blocks
        /// events and shows the splash, SHOWSPLASH updates its text, and FORCE writes one row's
        /// result. ERROR and FINISHED re-enable events and hide the splash. Unknown steps and
        /// GETINFO do nothing.
        /// </summary>
        private void CallBack_GralCallBack(object sender, PROCNASA.BackgroundTask.CLS_BackgroundResponse e)
        {
            try
            {
                switch (e.Response.StepCustom)
                {
                    case "BEGIN":
                        bEnableEvents = false;
                        this.Cursor = Cursors.WaitCursor;
                        LoadingSplash.Show();
                        break;

                    case "SHOWSPLASH":
                        LoadingSplash.SetCaption(e.Response.MssgGral);
                        LoadingSplash.SetDescription(e.Response.MssgDet);
                        break;
                    case "GETINFO":
                        break;
                    case "FORCE":
                        // IntValue is the row handle that was sent as Id. StrValue "SI" sets
                        // PagoConciliadoManual true and any other value sets it false.
                        ReportegridView.SetRowCellValue(e.Response.IntValue, "Mensajes", e.Response.MssgGral);
                        ReportegridView.SetRowCellValue(e.Response.IntValue, "Errores", e.Response.MssgDet);
                        ReportegridView.SetRowCellValue(e.Response.IntValue, "DatosCorrectos", e.Response.StrValue);
                        ReportegridView.SetRowCellValue(e.Response.IntValue, "PagoConciliadoManual", e.Response.StrValue == "SI" ? true : false);

                        // Obj carries the processed request, and its Detalles hold one result per
                        // invoice.
                        CLS_ConciliacionManualREP_Info conciliacionManualREPInfo = (CLS_ConciliacionManualREP_Info)e.Response.Obj;



                        foreach (CLS_ConciliacionManualFacturasREP_Info item in conciliacionManualREPInfo.Detalles)
                        {
                            try
                            {
                                // Finds the invoice rows of this payment in dsGeneral.Tables[1].
                                // Single quotes are doubled so a value such as O'Neil becomes
                                // 'O''Neil' and stays a valid DataTable.Select literal.
                                DataRow[] RowC = dsGeneral.Tables[1].Select(string.Format("NoDocumentoPago = '{0}' AND UUIDPagoSAT = '{1}' AND UUIDFactura = '{2}'", 
                                                                                          Convert.ToString(conciliacionManualREPInfo.NoDocumentoPago).Replace("'", "''"), 
                                                                                          Convert.ToString(conciliacionManualREPInfo.UUID).Replace("'", "''"),
                                                                                          Convert.ToString(item.FacturaUUID).Replace("'", "''")));

                                foreach (DataRow row in RowC)
                                {
                                    row["Mensajes"] = item.Mensajes;
                                    row["Errores"] = item.Errores;
                                }
                            }
                            catch (System.Exception error)
                            {
                                System.Console.WriteLine(error.Message);
                            }



                        }
                        // Redraws the grid with the new cell values.
                        ReportegridView.RefreshData();
                        // Focusing row 0 first makes the next assignment a real focus change
                        // whenever IntValue is not 0. That change raises FocusedRowChanged, which
                        // re-evaluates the manual reconciliation button.
                        ReportegridView.FocusedRowHandle = 0;
                        ReportegridView.FocusedRowHandle = e.Response.IntValue;

                        break;

                    // The cursor is not reset here.
                    case "ERROR":
                        bEnableEvents = true;
                        LoadingSplash.Hide();

                        MessageBox.Show(e.Response.MssgError,
                                        "Error",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);


                        break;
                    case "FINISHED":
                        bEnableEvents = true;
                        this.Cursor = Cursors.Default;

                        LoadingSplash.Hide();

                        // The final message is shown only when the background work supplied
                        // non-blank text.
                        if (!string.IsNullOrWhiteSpace(e.Response.MssgGral))
                            MessageBox.Show(e.Response.MssgGral,
                                            "Información",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information);
                        break;
                    default:

                        break;
                }
            }
            catch (Exception res)
            {
                MessageBox.Show(string.Format("CallBack_GralCallBack: {0}", res.Message),
                                              "Error",
                                              MessageBoxButtons.OK,
                                              MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
