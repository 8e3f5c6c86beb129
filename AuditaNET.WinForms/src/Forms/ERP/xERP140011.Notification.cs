/*
 * Drives a grid of payment-complement records: it binds a data table to ReportegridView, colours
 * status and error cells, sends notification emails, exports to Excel and opens a record's XML in
 * a viewer. The shared flag bEnableEvents acts as a busy guard, so each long action and the
 * cell-style handler runs only when the flag is set, clears it while working and restores it in
 * finally. Selection on the Notificar column is written straight into the bound DataTable, and
 * sending later filters that same table. The six Plantilla check columns are kept in pairs 1/4,
 * 2/5 and 3/6 by SeleccionarPlantilla, which every checkbox handler calls.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraSplashScreen;
using LORVAVEX.MINETRA.CoreFoundation.Estuder.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.Estuder.EntityObjects;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.Controls;
using static LORVAVEX.PROCNASA.GLOBAL;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Guardata_v = LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using S_AUDITANET = LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using BC = LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using Microsoft.Win32.TaskScheduler;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.ERP
{
    public partial class xERP140011 : eBookGeneralRibbonForm
    {

        #region Private Methods

        /// <summary>
        /// Leaves at most one Plantilla pair checked on the first selected row. Every Plantilla
        /// column other than the requested one is cleared; then, if the requested column is still
        /// true, its partner is set (1↔4, 2↔5, 3↔6). Example: Plantilla=5 clears 1, 2, 3, 4 and 6,
        /// and if Plantilla5 is true it sets Plantilla2, so the row ends with 2 and 5 checked.
        /// Failures are rethrown with the method name prefixed, so callers see
        /// "SeleccionarPlantilla: ..." messages.
        /// </summary>
        private void SeleccionarPlantilla(int Plantilla)
        {
            try
            {
                // Only a[0] is used; when several rows are selected, only the first one selected
                // is changed.
                int[] a = this.ReportegridView.GetSelectedRows();
                if (a.Length == 0)
                    throw new Exception("Se esperaba que se seleccionara una fila");

                // A row whose ValidarExistencia and ValidarDatos are both "V" may not keep a
                // template. Plantilla is forced to 0, which clears all six columns below and
                // matches no switch case, and the row is also taken out of Notificar.
                if (this.ReportegridView.GetRowCellValue(a[0], "ValidarExistencia").ToString() == "V" && this.ReportegridView.GetRowCellValue(a[0], "ValidarDatos").ToString() == "V")
                {
                    Plantilla = 0;
                    this.ReportegridView.SetRowCellValue(a[0], "Notificar", false);
                }

                if (Plantilla != 1)
                    this.ReportegridView.SetRowCellValue(a[0], "Plantilla1", false);
                if (Plantilla != 2)
                    this.ReportegridView.SetRowCellValue(a[0], "Plantilla2", false);
                if (Plantilla != 3)
                    this.ReportegridView.SetRowCellValue(a[0], "Plantilla3", false);
                if (Plantilla != 4)
                    this.ReportegridView.SetRowCellValue(a[0], "Plantilla4", false);
                if (Plantilla != 5)
                    this.ReportegridView.SetRowCellValue(a[0], "Plantilla5", false);
                if (Plantilla != 6)
                    this.ReportegridView.SetRowCellValue(a[0], "Plantilla6", false);

                // Sets the partner only when the requested column reads true; when it reads false,
                // the clears above leave the whole row unchecked.
                switch (Plantilla)
                {
                    case 1:
                        if (Convert.ToBoolean(this.ReportegridView.GetRowCellValue(a[0], "Plantilla1")))
                        {
                            this.ReportegridView.SetRowCellValue(a[0], "Plantilla4", true);
                        }
                        break;
                    case 2:
                        if (Convert.ToBoolean(this.ReportegridView.GetRowCellValue(a[0], "Plantilla2")))
                        {
                            this.ReportegridView.SetRowCellValue(a[0], "Plantilla5", true);
                        }
                        break;
                    case 3:
                        if (Convert.ToBoolean(this.ReportegridView.GetRowCellValue(a[0], "Plantilla3")))
                        {
                            this.ReportegridView.SetRowCellValue(a[0], "Plantilla6", true);
                        }
                        break;
                    case 4:
                        if (Convert.ToBoolean(this.ReportegridView.GetRowCellValue(a[0], "Plantilla4")))
                        {
                            this.ReportegridView.SetRowCellValue(a[0], "Plantilla1", true);
                        }
                        break;
                    case 5:
                        if (Convert.ToBoolean(this.ReportegridView.GetRowCellValue(a[0], "Plantilla5")))
                        {
                            this.ReportegridView.SetRowCellValue(a[0], "Plantilla2", true);
                        }
                        break;
                    case 6:
                        if (Convert.ToBoolean(this.ReportegridView.GetRowCellValue(a[0], "Plantilla6")))
                        {
                            this.ReportegridView.SetRowCellValue(a[0], "Plantilla3", true);
                        }
                        break;

                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("SeleccionarPlantilla: {0}", ex.Message));
            }

        }

        /// <summary>
        /// Writes the given text into Notificar on every row of the bound table, including rows
        /// hidden by a grid filter, because it walks DataTable.Rows and not the view. Sending later
        /// selects rows where Notificar equals "SI", so the values written here decide which rows
        /// get mail.
        /// </summary>
        private void SelectUnselect(string value)
        {
            try
            {
                // The cast assumes the grid is bound to a DataTable, as done in the load handler
                // and after sending; any other source makes the cast fail, and the error is
                // rethrown with the method name.
                DataTable repTbl = (DataTable)this.ReportegridControl.DataSource;
                foreach (DataRow rRow in repTbl.Rows)
                {
                    rRow["Notificar"] = value;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("SelectUnselect: {0}", ex.Message));
            }
        }

        #endregion


        #region Events

        /// <summary>
        /// Sets up the callback object and loading splash, binds the first table of dsGeneral to
        /// the grid and restores any saved layout. Errors are shown in a message box and are not
        /// rethrown, so the form still opens.
        /// </summary>
        private void xERP140010_Load(object sender, EventArgs e)
        {
            try
            {
                FormNameBarStaticItem.Caption = this.Name;

                CallBack = new CLS_BackgroundCallBack();
                CallBack.GralCallBack += new EventHandler<CLS_BackgroundResponse>(CallBack_GralCallBack);

                LoadingSplash = new CTRL_LoadingSplash(this, CTRL_LoadingSplash.eLoadingType.Default);

                this.ReportegridControl.DataSource = this.dsGeneral.Tables[0];

                this.ReportegridView.ExpandAllGroups();
                // For Origen "C" the captions are reworded to say Cliente, and the SAT emisor and
                // receptor captions are swapped: the column named RFCEmisorSAT is shown as
                // receptor and RFCReceptorSAT as emisor. Only the captions change, and the field
                // names used elsewhere stay the same.
                if (Origen == "C")
                {
                    this.ReportegridView.Columns["Clave"].Caption = "Clave [Cliente]";
                    this.ReportegridView.Columns["RFC"].Caption = "RFC [Cliente]";
                    this.ReportegridView.Columns["RazonSocial"].Caption = "Razon Social [Cliente]";
                    this.ReportegridView.Columns["RFCEmisorSAT"].Caption = "RFC Receptor [SAT]";
                    this.ReportegridView.Columns["RFCReceptorSAT"].Caption = "RFC Emisor [SAT]";
                    this.ReportegridView.Columns["NombreEmisorSAT"].Caption = "Nombre Receptor [SAT]";

                    this.ALLgridView.Columns["Clave"].Caption = "Clave [Cliente]";
                    this.ALLgridView.Columns["RFC"].Caption = "RFC [Cliente]";
                    this.ALLgridView.Columns["RazonSocial"].Caption = "Razon Social [Cliente]";
                }


                options = new OptionsLayoutGrid();
                options.StoreAppearance = true;
                // The file name has no folder, so it resolves against the process's current
                // directory, and each project code gets its own layout file. When the file does
                // not exist the designer layout stays in place.
                fileNameConfig = String.Format("ConfigReportComplementosPagos_{0}.xml", CONFIG.ProjectCode);
                if (File.Exists(fileNameConfig))
                    this.ReportegridView.RestoreLayoutFromXml(fileNameConfig, options);


            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("xERP140010_Load: {0}", ex.Message));
            }
        }   

        /// <summary>
        /// Has an empty body; the sending logic is in NotificarbarButtonItem_ItemClick_1 below.
        /// </summary>
        private void NotificarbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// Sends one email per row marked for notification and then shows the CorreoEnviado column.
        /// Nothing runs unless bEnableEvents is set, and finally always restores the flag, the
        /// cursor and the wait form, even after an error.
        /// </summary>
        private void NotificarbarButtonItem_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (bEnableEvents)
                {
                    bEnableEvents = false;
                    this.Cursor = Cursors.WaitCursor;

                    CLS_EstuderConfigurationInfo configInfo = new CLS_EstuderConfigurationInfo();
                    var config = new CLS_ClientConfiguration();
                    // When the configured SmtpLogin equals the literal compared on the next line,
                    // no mail is sent and a message reports that the sender address is not
                    // configured.
                    configInfo = config.GetConfig();

                    if (configInfo.SmtpLogin != "sender@example.com")
                    {
                        if (!this.splashScreenManager1.IsSplashFormVisible)
                        {
                            this.splashScreenManager1.ShowWaitForm();
                            this.splashScreenManager1.SetWaitFormCaption("Por favor espere...");
                            // DoEvents lets the wait form paint before the loop starts. While it
                            // pumps messages bEnableEvents is false, so
                            // ReportegridView1_RowCellStyle skips its colouring during sending.
                            Application.DoEvents();
                        }
                        DataTable repTbl = (DataTable)this.ReportegridControl.DataSource;
                        // The CorreoEnviado column is added only once, so a second send on the
                        // same table reuses the column and does not fail on a duplicate add.
                        if (!repTbl.Columns.Contains("CorreoEnviado"))
                            repTbl.Columns.Add("CorreoEnviado", typeof(bool));
                        // Rows qualify only when Notificar is exactly "SI" and CorreoProveedor is
                        // not empty; rows cleared to "NO" by the unselect button, or without a
                        // supplier address, are skipped.
                        DataRow[] filteredRows = repTbl.Select(String.Format("Notificar ='SI' AND CorreoProveedor<>''"));
                        Console.WriteLine(filteredRows);
                        if (filteredRows != null && filteredRows.Length > 0)
                        {
                            int i = 1;
                            foreach (DataRow fRow in filteredRows)
                            {
                                // Shows progress with a 1-based counter, for example "Enviando
                                // correo 2 de 3" on the second of three rows.
                                splashScreenManager1.SetWaitFormDescription(String.Format("Enviando correo {0} de {1}", i, filteredRows.Length));
                                EnviarCorreo(fRow);
                                i++;
                            }
                        }
                        // Setting DataSource to null and then back to the same table makes the
                        // grid reload the table, so the CorreoEnviado column can be found and
                        // shown on the next line.
                        this.ReportegridControl.DataSource = null;
                        this.ReportegridControl.DataSource = repTbl;
                        this.ReportegridView.Columns["CorreoEnviado"].Visible = true;

                        filteredRows = null;
                        repTbl = null;
                        Application.DoEvents();
                    }
                    else
                        MessageBox.Show("El Email Remitente de la empresa no esta Configurado", "Notificaciones", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("NotificarbarButtonItem_ItemClick: {0}", ex.Message), "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                bEnableEvents = true;
                this.Cursor = Cursors.Default;
                if (this.splashScreenManager1.IsSplashFormVisible)
                {
                    this.splashScreenManager1.CloseWaitForm();
                    Application.DoEvents();
                }
            }
        }


        private void SelectButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SelectUnselect("SI");
        }

        private void UnselectButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SelectUnselect("NO");
        }

        /// <summary>
        /// Exports the grid to the file the user picks, with EstatusPagoSAT moved to visible
        /// position 41 only for the export. Its old position is restored after the call returns
        /// normally.
        /// </summary>
        private void ExportarbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (bEnableEvents)
                {
                    bEnableEvents = false;
                    this.Cursor = Cursors.WaitCursor;

                    using (var saveFileDialog = new SaveFileDialog())
                    {
                        saveFileDialog.Filter = "Excel (2010) (.xlsx)|*.xlsx";
                        // Only Cancel stops the export; any other dialog result goes on with the
                        // chosen file name.
                        if (saveFileDialog.ShowDialog() != DialogResult.Cancel)
                        {
                            // The original VisibleIndex is saved first so the column returns to
                            // where the user had it once the export is done.
                            var Col = this.ReportegridView.Columns["EstatusPagoSAT"].VisibleIndex; 
                            this.ReportegridView.Columns["EstatusPagoSAT"].VisibleIndex = 41;
                            ExportToExceltoPdf(saveFileDialog.FileName, ReportegridView, ReportegridControl, false);
                            this.ReportegridView.Columns["EstatusPagoSAT"].VisibleIndex = Col;
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("ExportarbarButtonItem_ItemClick: {0}", ex.Message), "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                bEnableEvents = true;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Colours status cells and marks error cells while the grid paints. It works only when
        /// bEnableEvents is set and clears the flag while it runs. Because the early returns sit
        /// inside try, finally still restores the flag. Any exception is swallowed, so an odd value
        /// leaves the cell with its default style and does not interrupt painting.
        /// </summary>
        private void ReportegridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (bEnableEvents)
            {
                try
                {
                    bEnableEvents = false;
                    // PostEditor commits a value still in an open editor before the cell values
                    // are read below.
                    this.ReportegridView.PostEditor();
                    
                    var View = sender as GridView;
                    if ( View.IsFilterRow(e.RowHandle) || !View.IsValidRowHandle(e.RowHandle) ) 
                        return;
                    string existe;
                    // ExisteSAT gets green for "EXISTE", orange for "SOLO SAT" and red for any
                    // other text, including an empty value.
                    if (e.Column.FieldName == "ExisteSAT")
                    {
                        string column = ReportegridView.GetRowCellValue(e.RowHandle, View.Columns["ExisteSAT"]).ToString();
                        if (column == "EXISTE")
                            ValidarStatusColores(e, Color.Green);
                        else if (column == "SOLO SAT")
                            ValidarStatusColores(e, Color.Orange);
                        else
                            ValidarStatusColores(e, Color.Red);
                    }
                    if (e.Column.FieldName == "DatosCorrectos")
                    {
                        string column = ReportegridView.GetRowCellValue(e.RowHandle, View.Columns["DatosCorrectos"]).ToString();
                        if (column == "SI")
                            ValidarStatusColores(e, Color.Green);
                        else
                            ValidarStatusColores(e, Color.Red);
                    }
                    if (e.Column.FieldName == "ExisteEmpresa")
                    {
                        string column = ReportegridView.GetRowCellValue(e.RowHandle, View.Columns["ExisteEmpresa"]).ToString();
                        if (column == "SI")
                            ValidarStatusColores(e, Color.Green);
                        else
                            ValidarStatusColores(e, Color.Red);
                    }

                    if (View.IsFilterRow(e.RowHandle))
                        return;
                    
                    // TipoError is read as text, and a cell is marked when that text contains the
                    // column's field name. Because this is a substring test, TipoError "MonedaSAT"
                    // marks both MonedaSAT and Moneda, and "RFCEmisorSAT" marks both RFCEmisorSAT
                    // and RFC.
                    existe = ReportegridView.GetRowCellValue(e.RowHandle, View.Columns["TipoError"]).ToString();
                    
                    switch (e.Column.FieldName)
                    {
                        case "Moneda":
                        case "MonedaSAT":
                            if (existe.Contains(e.Column.FieldName))
                                MarcarErrores(e, Color.Turquoise);
                            break;

                        case "RFC":
                        case "RFCEmisorSAT":
                            if (existe.Contains(e.Column.FieldName))
                                MarcarErrores(e, Color.Thistle);
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    bEnableEvents = true;
                }
            }
        }


        #endregion

        /// <summary>
        /// Each of the six checkbox handlers reads the first selected row and, if either column of
        /// its pair (here 1 or 4) is true, lets SeleccionarPlantilla apply the rule for its own
        /// number. Otherwise it clears its own column. filas[0] requires at least one selected row,
        /// and errors from SeleccionarPlantilla are not caught here.
        /// </summary>
        private void repositoryItemCheckEdit1_CheckedChanged(object sender, EventArgs e)
        {
            int[] filas = this.ReportegridView.GetSelectedRows();
            if (Convert.ToBoolean(this.ReportegridView.GetRowCellValue(filas[0], "Plantilla1")) == true || Convert.ToBoolean(this.ReportegridView.GetRowCellValue(filas[0], "Plantilla4"))== true)
            {
                SeleccionarPlantilla(1);
            }
            else
            {
                this.ReportegridView.SetRowCellValue(filas[0], "Plantilla1", false);
            }
        }

        private void repositoryItemCheckEdit2_CheckedChanged(object sender, EventArgs e)
        {
            int[] filas = this.ReportegridView.GetSelectedRows();
            if (Convert.ToBoolean(this.ReportegridView.GetRowCellValue(filas[0], "Plantilla2")) == true || Convert.ToBoolean(this.ReportegridView.GetRowCellValue(filas[0], "Plantilla5")) == true)
            {
                SeleccionarPlantilla(2);
            }
            else
            {
                this.ReportegridView.SetRowCellValue(filas[0], "Plantilla2", false);
            }
        }

        private void repositoryItemCheckEdit3_CheckedChanged(object sender, EventArgs e)
        {
            int[] filas = this.ReportegridView.GetSelectedRows();
            if (Convert.ToBoolean(this.ReportegridView.GetRowCellValue(filas[0], "Plantilla3")) == true || Convert.ToBoolean(this.ReportegridView.GetRowCellValue(filas[0], "Plantilla6")) == true)
            {
                SeleccionarPlantilla(3);
            }
            else
            {
                this.ReportegridView.SetRowCellValue(filas[0], "Plantilla3", false);
            }
        }

        /// <summary>
        /// Checks the same 1/4 pair as the Plantilla1 handler but passes 4, so Plantilla4 is the
        /// column kept and Plantilla1 is set only when Plantilla4 is still true.
        /// </summary>
        private void repositoryItemCheckEdit4_CheckedChanged(object sender, EventArgs e)
        {
            int[] filas = this.ReportegridView.GetSelectedRows();
            if (Convert.ToBoolean(this.ReportegridView.GetRowCellValue(filas[0], "Plantilla1")) == true || Convert.ToBoolean(this.ReportegridView.GetRowCellValue(filas[0], "Plantilla4")) == true)
            {
                SeleccionarPlantilla(4);
            }
            else
            {
                this.ReportegridView.SetRowCellValue(filas[0], "Plantilla4", false);
            }
        }

        private void repositoryItemCheckEdit5_CheckedChanged(object sender, EventArgs e)
        {
            int[] filas = this.ReportegridView.GetSelectedRows();
            if (Convert.ToBoolean(this.ReportegridView.GetRowCellValue(filas[0], "Plantilla2")) == true || Convert.ToBoolean(this.ReportegridView.GetRowCellValue(filas[0], "Plantilla5")) == true)
            {
                SeleccionarPlantilla(5);
            }
            else
            {
                this.ReportegridView.SetRowCellValue(filas[0], "Plantilla5", false);
            }
        }

        private void repositoryItemCheckEdit6_CheckedChanged(object sender, EventArgs e)
        {
            int[] filas = this.ReportegridView.GetSelectedRows();
            if (Convert.ToBoolean(this.ReportegridView.GetRowCellValue(filas[0], "Plantilla3")) == true || Convert.ToBoolean(this.ReportegridView.GetRowCellValue(filas[0], "Plantilla6")) == true)
            {
                SeleccionarPlantilla(6);
            }
            else
            {
                this.ReportegridView.SetRowCellValue(filas[0], "Plantilla6", false);
            }
        }

        /// <summary>
        /// Collects the UUIDPagoSAT of each selected data row into a comma-separated string. Group
        /// rows are skipped and DBNull values are left out, so two selected rows with UUIDs u1 and
        /// u2 give "u1,u2,".
        /// </summary>
        private void DescargarPDFBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                int[] a = this.ReportegridView.GetSelectedRows();
                if (a.Length != 0)
                {
                    var rtPath = string.Empty;
                    foreach (int n in a)
                    {
                        // Selected handles can include group rows, which have no DataRow, so they
                        // are skipped before GetDataRow is called.
                        if (this.ReportegridView.IsGroupRow(n))
                            continue;
                        if (this.ReportegridView.GetDataRow(n)["UUIDPagoSAT"] != DBNull.Value)
                            rtPath += String.Format("{0},", this.ReportegridView.GetDataRow(n)["UUIDPagoSAT"]);
                    }
                    if (!string.IsNullOrEmpty(rtPath))
                    { }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("DescargarPDFBarButtonItem_ItemClick: {0}", ex.Message), "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Builds the same kind of comma-separated UUID string as the PDF handler. Here values are
        /// trimmed, and DBNull turns into an empty string through ToString, so those rows are
        /// dropped by the emptiness test.
        /// </summary>
        private void DescargarXMLbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                int[] a = this.ReportegridView.GetSelectedRows();
                if (a.Length != 0)
                {
                    var lists = string.Empty;
                    foreach (int n in a)
                    {
                        if (this.ReportegridView.IsGroupRow(n))
                            continue;
                        string lresult = Convert.ToString(this.ReportegridView.GetDataRow(n)["UUIDPagoSAT"].ToString().Trim());
                        if (!string.IsNullOrEmpty(lresult))
                            lists += String.Format("{0},", lresult);
                    }
                    if (!string.IsNullOrEmpty(lists))
                    { }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("DescargarXMLbarButtonItem_ItemClick: {0}", ex.Message), "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Reads the focused row's UUIDPagoSAT and checks that it is neither DBNull nor empty.
        /// </summary>
        private void VerFormatoBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                DataRow rRow = this.ReportegridView.GetFocusedDataRow();
                if (rRow != null)
                {
                    if (rRow["UUIDPagoSAT"] != DBNull.Value && !String.IsNullOrEmpty(rRow["UUIDPagoSAT"].ToString()))
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("VerFormatoBarButtonItem_ItemClick: {0}", ex.Message), "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens the grid's find panel so the user can search the loaded rows.
        /// </summary>
        private void SearchbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                ReportegridView.ShowFindPanel();
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("SearchbarButtonItem_ItemClick: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Loads the XML stored for the focused row's UUIDPagoSAT and shows it in xANV100010 as a
        /// modal dialog. Like the other long actions, it is guarded by bEnableEvents and resets the
        /// flag and cursor in finally.
        /// </summary>
        private void XMLbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {

            try
            {
                if (bEnableEvents)
                {
                    bEnableEvents = false;
                    this.Cursor = Cursors.WaitCursor;
                    DataRow rRow = this.ReportegridView.GetFocusedDataRow();
                    if (rRow != null)
                    {
                        using (var frm = new xANV100010())
                        {
                            // DBNull is not null, but its ToString is empty, so a row with a
                            // DBNull UUID goes to the else branch and shows the not-found message.
                            if (rRow["UUIDPagoSAT"] != null && !string.IsNullOrEmpty(rRow["UUIDPagoSAT"].ToString().Trim()))
                            {
                                string lresult = Convert.ToString(rRow["UUIDPagoSAT"].ToString().Trim());
                                if (!string.IsNullOrEmpty(lresult))
                                {
                                    Guardata_v.CLS_gMaestraInfo gMaestraInfo = new Guardata_v.CLS_gMaestraInfo();
                                    S_AUDITANET.CLS_gMaestraSAT_BAL gMaestraSAT_BAL = new S_AUDITANET.CLS_gMaestraSAT_BAL();
                                    gMaestraInfo.XML = gMaestraSAT_BAL.GetXML(lresult);

                                    // An empty or whitespace-only XML from GetXML is turned into
                                    // an exception. The catch shows its text, and the viewer is
                                    // never opened.
                                    if (String.IsNullOrEmpty(gMaestraInfo.XML) || string.Compare(gMaestraInfo.XML.Trim(), string.Empty, true) == 0)
                                        throw new Exception("El registro seleccionado no contiene el XML. Algunas ocaciones el SAT no regresa el XML verifique el UUID seleccionado en el portal de contribuyente del SAT.");
                                    frm.gMaestraInfo = gMaestraInfo;
                                    frm.ShowDialog(); 
                                }
                            }
                            else
                            {
                                MessageBox.Show("No se encontro el complemento de pago del registro que trata de visualizar.", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                    else
                    {
                        // Reached when there is no focused data row, for example when the grid is
                        // empty or a group row has focus.
                        throw new Exception("Solo debe seleccionar un xml para poder visualizarlo.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Every error from this handler is shown under the SearchbarButtonItem_ItemClick
                // prefix.
                MessageBox.Show(String.Format("SearchbarButtonItem_ItemClick: {0}", ex.Message), "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                bEnableEvents = true;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handles the view's per-cell editor event. Its body assigns nothing, so every cell keeps
        /// the default editor of its column.
        /// </summary>
        private void ReportegridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            try
            {
            }
            catch (Exception)
            {
                
            }
        }
    }
}
