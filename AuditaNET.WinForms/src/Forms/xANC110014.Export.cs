/*
 * Part of form xANC110014 that turns background-task responses into the invoice grid and produces
 * the Excel export. Callback_GralCallBack reads StepCustom to switch between progress messages,
 * page updates, errors and final results. On FINISHED it builds a DataTable with one row per
 * CLS_gMaestraInfo, adds a grid column for each distinct tax name in TAXAS and binds the table to
 * ImportGrid2Control1. DataExcel runs two stored procedures per page for each business and streams
 * the rows into FileName through DataXml_BAL, sending MESSAGE, ERROR and HIDEMESSAGE steps that
 * Callback_GralCallBackExcel handles. The members share m_gMaestraList, TAXAS,
 * dtFacturasImpuestos, columnasNuevas and bEnableEvents, and FileName must hold the target path
 * before DataExcel runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;

using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.Controls;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LORVAVEX.PROCNASA.DataAccess;
using System.Data;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Classes;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms
{
    public partial class xANC110014 : LORVAVEX.MINETRA.WinForms.eBookGeneralRibbonForm
    {
        /// <summary>
        /// Scans m_gMaestraList in order and returns the first item whose ID equals id, or null
        /// when no item matches.
        /// </summary>
        public CLS_gMaestraInfo GetMaestraInfo(Int32 id)
        {
            foreach (CLS_gMaestraInfo item in m_gMaestraList)
            {
                if (item.ID == id)
                    return item;
            }
            return null;
        }
        private void RibbonControl_Click(object sender, EventArgs e)
        {

        }
        #region CallBackGral

        /// <summary>
        /// Dispatches on e.Response.StepCustom. A step name not listed here falls to default and
        /// does nothing. An exception from any branch, including the one rethrown by FINISHED, ends
        /// in the message box at the bottom.
        /// </summary>
        private void Callback_GralCallBack(Object sender, CLS_BackgroundResponse e)
        {
            try
            {
                switch (e.Response.StepCustom)
                {
                    // Controls are re-enabled and the splash is hidden before the modal warning,
                    // so the form is usable again once the user closes it.
                    case "ERROR":
                        ControlsEnable();
                        base.SetProgramMessage(String.Empty);
                        LoadingSplash.Hide();
                        MessageBox.Show(e.Response.MssgError, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case "MESSAGE":
                        LoadingSplash.Show(e.Response.MssgGral, e.Response.MssgDet);
                        break;
                    // Page update: the response object is a dictionary whose GMAESTRASAT entry is
                    // the current page of comprobantes and whose NUEVALISTA entry is the business
                    // list.
                    case "UDATEPAG":                        
                        Dictionary<string, object> responses = e.Response.Obj as Dictionary<string, object>;
                        m_gMaestraList = new List<CLS_gMaestraInfo>();
                        m_gMaestraList = responses["GMAESTRASAT"] as List<CLS_gMaestraInfo>;

                        List<CLS_VerifyProyectsBAL.Business> proys = responses["NUEVALISTA"] as List<CLS_VerifyProyectsBAL.Business>;

                        if (proys.Count > 0)
                        {

                            // Only the first business's RazonSocial is shown.
                            ProyectolabelControl.Text = proys[0].RazonSocial.ToString();
                        }
                        // IntValue carries the current page number and StrValue the last page
                        // number.
                        PagActuallabelControl.Text = e.Response.IntValue.ToString();
                        UltimaPaglabelControl.Text = e.Response.StrValue.ToString();

                        // On an empty page the grid keeps its previous contents.
                        if (m_gMaestraList.Count > 0)
                        {
                            MostrarEnGrid(m_gMaestraList);
                            resizeColumn();
                        }
                        break;
                    case "FINISHED":
                        m_gMaestraList = new List<CLS_gMaestraInfo>();
                        // On FINISHED the response object is the complete list, which replaces
                        // m_gMaestraList.
                        m_gMaestraList = e.Response.Obj as List<CLS_gMaestraInfo>;
                        try
                        {

                        
                        

                            // With an empty list nothing is rebuilt or rebound, but the finally
                            // block below still restores the controls.
                            if (m_gMaestraList.Count > 0)
                            {

                            // Columns are typed so that the monetary amounts are Double for sums
                            // and IsValid and Cancelado are Boolean, while dates and exchange rate
                            // stay String.
                            DataTable dtMaestrasAmpliado = new DataTable();

                            dtMaestrasAmpliado.Columns.Add("Origen", typeof(String));
                            dtMaestrasAmpliado.Columns.Add("ID", typeof(String));
                            dtMaestrasAmpliado.Columns.Add("RFCReceptor", typeof(String));
                            dtMaestrasAmpliado.Columns.Add("RazonSocialReceptor", typeof(String));
                            dtMaestrasAmpliado.Columns.Add("RFCEmisor", typeof(String));
                            dtMaestrasAmpliado.Columns.Add("RazonSocialEmisor", typeof(String));
                            dtMaestrasAmpliado.Columns.Add("FechaFacturacion", typeof(String));
                            dtMaestrasAmpliado.Columns.Add("FechaTimbrado", typeof(String));
                            dtMaestrasAmpliado.Columns.Add("UUID", typeof(String));
                            dtMaestrasAmpliado.Columns.Add("Serie", typeof(String));
                            dtMaestrasAmpliado.Columns.Add("Folio", typeof(String));
                            dtMaestrasAmpliado.Columns.Add("TipoComprobante", typeof(String));
                            dtMaestrasAmpliado.Columns.Add("Subtotal", typeof(Double));
                            dtMaestrasAmpliado.Columns.Add("Descuento", typeof(Double));
                            dtMaestrasAmpliado.Columns.Add("ImporteBase", typeof(Double));
                            dtMaestrasAmpliado.Columns.Add("TotalImpuestosTrasladados", typeof(Double));
                            dtMaestrasAmpliado.Columns.Add("TotalImpuestosRetenidos", typeof(Double));
                            dtMaestrasAmpliado.Columns.Add("Total", typeof(Double));
                            dtMaestrasAmpliado.Columns.Add("Moneda", typeof(String));
                            dtMaestrasAmpliado.Columns.Add("TipoCambio", typeof(String));
                            dtMaestrasAmpliado.Columns.Add("EstatusSAT", typeof(String));
                            dtMaestrasAmpliado.Columns.Add("FechaIniSAT", typeof(String));
                            dtMaestrasAmpliado.Columns.Add("FechaUltSAT", typeof(String));
                            dtMaestrasAmpliado.Columns.Add("MetodoDePago", typeof(String));
                            dtMaestrasAmpliado.Columns.Add("FormaDePago", typeof(String));
                            dtMaestrasAmpliado.Columns.Add("CondicionesDePago", typeof(String));
                            dtMaestrasAmpliado.Columns.Add("VersionCFDI", typeof(String));
                            dtMaestrasAmpliado.Columns.Add("IsValid", typeof(Boolean));
                            dtMaestrasAmpliado.Columns.Add("Cancelado", typeof(Boolean));
                            dtMaestrasAmpliado.Columns.Add("PeriodicidadPago", typeof(String));
                            //nomina11
                            dtMaestrasAmpliado.Columns.Add("TipoNomina", typeof(String));



                                // Builds one row per item, in the same order as m_gMaestraList.
                                foreach (CLS_gMaestraInfo item in m_gMaestraList)
                                {
                                    DataRow dr = dtMaestrasAmpliado.NewRow();
                                    // If any assignment throws, the remaining fields of that row
                                    // keep their default DBNull values, and the row is still added
                                    // below.
                                    try
                                    {

                                        dr["Origen"] = item.Origen;
                                        dr["ID"] = item.ID;
                                        dr["RFCReceptor"] = item.RFCReceptor;
                                        dr["RazonSocialReceptor"] = item.RazonSocialReceptor;
                                        dr["RFCEmisor"] = item.RFCEmisor;
                                        dr["RazonSocialEmisor"] = item.RazonSocialEmisor;
                                        dr["FechaFacturacion"] = item.FechaFacturacion;
                                        dr["FechaTimbrado"] = item.FechaTimbrado;
                                        dr["UUID"] = item.uuid;
                                        dr["Serie"] = item.Serie;
                                        dr["Folio"] = item.Folio;
                                        dr["TipoComprobante"] = item.TipoComprobante;
                                        dr["Subtotal"] = item.Subtotal;
                                        dr["Descuento"] = item.Descuento;
                                        // Derived value, for example Subtotal 1000 and Descuento
                                        // 100 give ImporteBase 900.
                                        dr["ImporteBase"] = item.Subtotal - item.Descuento;
                                        dr["TotalImpuestosTrasladados"] = !String.IsNullOrWhiteSpace(getvalue(item.XML, "TotalImpuestosTrasladados=")) ? Convert.ToDouble(getvalue(item.XML, "TotalImpuestosTrasladados=")) : 0;
                                        dr["TotalImpuestosRetenidos"] = !String.IsNullOrWhiteSpace(getvalue(item.XML, "TotalImpuestosRetenidos=")) ? Convert.ToDouble(getvalue(item.XML, "TotalImpuestosRetenidos=")) : 0;
                                        dr["Total"] = item.Total;
                                        dr["Moneda"] = item.Moneda;
                                        dr["TipoCambio"] = item.TipoDeCambio;
                                        // The SAT status is kept when it is present. When it is
                                        // blank, the Cancelado flag decides, so Cancelado true
                                        // gives CANCELADO and false gives VIGENTE.
                                        dr["EstatusSAT"] = String.IsNullOrWhiteSpace(item.EstatusSAT) ? item.Cancelado ? "CANCELADO" : "VIGENTE" : item.EstatusSAT;
                                        dr["FechaIniSAT"] = item.FechaIniSAT;
                                        dr["FechaUltSAT"] = item.FechaUltSAT;
                                        // CFDI 3.3 and 4.0 use the attribute names MetodoPago and
                                        // FormaPago. Every other version is read with MetodoDePago
                                        // and FormaDePago.
                                        dr["MetodoDePago"] = (item.VersionCFDI == "3.3" || item.VersionCFDI == "4.0") ? getvalue(item.XML, "MetodoPago=") : getvalue(item.XML, "MetodoDePago=");
                                        dr["FormaDePago"] = (item.VersionCFDI == "3.3" || item.VersionCFDI == "4.0") ? getvalue(item.XML, "FormaPago=") : getvalue(item.XML, "FormaDePago=");
                                        dr["CondicionesDePago"] = getvalue(item.XML, "CondicionesDePago=");
                                        dr["VersionCFDI"] = item.VersionCFDI;
                                        dr["IsValid"] = item.IsValid;
                                        dr["Cancelado"] = item.Cancelado;
                                        dr["PeriodicidadPago"] = item.PeriodicidadPago;
                                        //nomina11
                                        dr["TipoNomina"] = item.TipoNomina;
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    // The row is added after the try so it is kept even when
                                    // filling it failed part way.
                                    dtMaestrasAmpliado.Rows.Add(dr);
                                }
                                // Tax columns are built only when TAXAS has rows.
                                if (TAXAS.Rows.Count > 0)
                                {
                                    DataTable unidos = new DataTable();

                                    CLS_gMaestraBAL masterbal = new CLS_gMaestraBAL();
                                    DataTable dt = TAXAS;
                                    if (dt != null && dt.Rows.Count > 0)
                                    {
                                        // ToTable with distinct set to true keeps one row per IMP
                                        // value. Merging into the empty unidos also copies the IMP
                                        // column schema.
                                        var taxs = dt.DefaultView.ToTable(true, new string[] { "IMP" });
                                        if (taxs != null) { unidos.Merge(taxs); }
                                        // Tax rows are added to dtFacturasImpuestos and build up
                                        // there across FINISHED steps.
                                        dtFacturasImpuestos.Merge(dt);
                                    }
                                    if (unidos != null && unidos.Rows.Count > 0)
                                    {
                                        foreach (DataRow vdr in unidos.Rows)
                                        {

                                            // Each distinct IMP value becomes the field name of a
                                            // grid column.
                                            string nombreColupmna = vdr["IMP"].ToString();
                                            int indice = 0;
                                            // Searches from the last column backwards, so the last
                                            // column with this field name is the one found.
                                            foreach(GridColumn columnav  in ImportGrid1View.Columns.Reverse())
                                            {
                                                if (nombreColupmna == columnav.FieldName)
                                                {
                                                    indice = columnav.AbsoluteIndex;
                                                    break;
                                                }
                                            }
                                            // A match at absolute index 0 leaves the column in
                                            // place, because 0 also stands for "not found" here.
                                            if( indice !=0) { ImportGrid1View.Columns.RemoveAt(indice); }

                                            GridColumn gridCol = null;
                                            // The column is added as unbound. Its values come from
                                            // ImportGrid1View_CustomUnboundColumnData, and its
                                            // footer shows a currency sum.
                                            gridCol = ImportGrid1View.Columns.AddField(nombreColupmna);
                                            gridCol.Name = nombreColupmna;
                                            gridCol.Caption = nombreColupmna;
                                            gridCol.Visible = true;
                                            gridCol.FieldName = nombreColupmna;
                                            gridCol.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                                            gridCol.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                            gridCol.DisplayFormat.FormatString = "c2";
                                            gridCol.SummaryItem.FieldName = gridCol.FieldName;
                                            gridCol.SummaryItem.DisplayFormat = "{0:C}";
                                            gridCol.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                                            ImportGrid1View.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.ImportGrid1View_CustomUnboundColumnData);

                                            // The new field name is recorded in columnasNuevas
                                            // alongside the other added tax columns.
                                            columnasNuevas.Add(gridCol.FieldName);
                                          



                                        }
                                    }
                                  // Columns are reordered only when the view holds at least 40
                                  // columns, that is when the last index is 39 or more.
                                  int   ultimoIndiceColumnavisbility = ImportGrid1View.Columns.Count-1;
                                        if (ultimoIndiceColumnavisbility>=39)
                                    {
                                        int ubicadoraIvaTraslado = 0;
                                        int ubicadoraIvaRetencion = 0;

                                        int indextotaltraslado;
                                        int indextotalretenido;

                                        // Transferred-tax columns, whose names contain +IVA or
                                        // +IEPS, are placed right after ImporteBase. For example,
                                        // with ImporteBase at visible index 14 the first goes to
                                        // 15 and the next to 16, because both kinds share one
                                        // counter.
                                        indextotaltraslado = ImportGrid1View.Columns["ImporteBase"].VisibleIndex;

                                        foreach (GridColumn columna in ImportGrid1View.Columns)
                                        {
                                            if (columna.FieldName.Contains("+IVA") || columna.FieldName.Contains("+IEPS"))
                                            {
                                                {
                                                   
                                                    if (columna.FieldName.Contains("+IVA"))
                                                    {
                                                        ubicadoraIvaTraslado++;
                                                        ImportGrid1View.Columns[columna.FieldName].VisibleIndex = indextotaltraslado + ubicadoraIvaTraslado;
                                                    }

                                                    if (columna.FieldName.Contains("+IEPS"))
                                                    {
                                                        ubicadoraIvaTraslado++;
                                                        ImportGrid1View.Columns[columna.FieldName].VisibleIndex = indextotaltraslado + ubicadoraIvaTraslado;
                                                    }
                                                }

                                            }
                                            else if (columna.FieldName.Contains("-IVA") || columna.FieldName.Contains("-ISR"))
                                            {
                                                // Withheld-tax columns, with -IVA or -ISR in the
                                                // name, follow TotalImpuestosTrasladados. Its
                                                // visible index is read again for each such column,
                                                // so it reflects the moves made earlier in this
                                                // loop.
                                                indextotalretenido = ImportGrid1View.Columns["TotalImpuestosTrasladados"].VisibleIndex;

                                                if (columna.FieldName.Contains("-IVA"))
                                                {
                                                    ubicadoraIvaRetencion++;
                                                    ImportGrid1View.Columns[columna.FieldName].VisibleIndex = indextotalretenido + ubicadoraIvaRetencion;
                                                }

                                                if (columna.FieldName.Contains("-ISR"))
                                                {
                                                    ubicadoraIvaRetencion++;
                                                    ImportGrid1View.Columns[columna.FieldName].VisibleIndex = indextotalretenido + ubicadoraIvaRetencion;
                                                }
                                            }
                                        }
                                    }

                                }

                                #region GridFacturasRecibidasEmtidas tiimport
                                // The expanded table is bound only when it has rows. Otherwise the
                                // grid is cleared.
                                if (dtMaestrasAmpliado != null && dtMaestrasAmpliado.Rows.Count > 0)
                                {
                                    ImportGrid2Control1.DataSource = dtMaestrasAmpliado;
                                }
                                else
                                {
                                    ImportGrid2Control1.DataSource = null;
                                }

                                 #endregion
                            }
                        }
                        catch (Exception ex)
                        {
                            // Rethrows with a FINISHED prefix. The finally block runs first, and
                            // the outer catch then shows the message.
                            throw new Exception(String.Format("FINISHED: {0}", ex.Message));
                        }
                        finally
                        {

                            // Runs on success or failure: controls come back, events are
                            // re-enabled through bEnableEvents, and the status text and splash are
                            // cleared.
                            ControlsEnable();
                            bEnableEvents = true;
                            base.SetProgramMessage(String.Empty);
                            LoadingSplash.Hide();
                        }



                        break;
                    // No data: performs the same cleanup as FINISHED without touching the grid.
                    case "NULLDATA":
                        ControlsEnable();
                        bEnableEvents = true;
                        base.SetProgramMessage(String.Empty);
                        LoadingSplash.Hide();
                        break;
                    default:
                        break;

                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("Callback_GralCallBack: {0}", ex.Message), "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }


        /// <summary>
        /// Exports comprobantes to the Excel file named by FileName. Optional filters that are
        /// blank are sent as SQL null, and single quotes in every text argument are doubled. It
        /// reports through callback2 instead of touching controls directly.
        /// </summary>
        private void DataExcel(string fechainicial, string fechafinal, string Origen, String RfcEmisor, string RFCReceptor, String FolioFiscal)
        {
            try
            {
                // Shows the waiting splash through the callback before any query runs.
                callback2.FireEvent(new CLS_BackgroundResponseInfo
                {
                    StepCustom = "MESSAGE",
                    MssgGral = "Espere un momento",
                    MssgDet = "Exportando Archivo..."
                });

                DataXml_BAL da = new DataXml_BAL();
                // True only for the first GetData call of the whole export, across all businesses,
                // then false for every later page.
                bool firstload = true;
                if (ListBusinesses != null && ListBusinesses.Count > 0)
                {
                    foreach (CLS_VerifyProyectsBAL.Business item in ListBusinesses)
                    {
                        
                        // Switches the shared connection configuration to this business's project
                        // before its pages are queried.
                        CLS_Functions.ChangeConfig99Connection(Convert.ToInt32(item.IdProyecto));
                        // NumPaginas is split on commas, and the loop stops one short of the
                        // element count. For example, "1,2,3," gives four elements and three
                        // passes, with conti taking 0, 1 and 2.
                        string[] pages = item.NumPaginas.Split(',');
                        for (int conti = 0; conti < pages.Length - 1; conti++)
                        {
                          
                          
                           // The tax procedure receives the filters, then conti as the page and
                           // NumPag, and its result replaces TAXAS for this page.
                           string query = String.Format("EXEC [DBO].[{0}]  '{1}', '{2}',{3},{4},{5},{6},{7},{8}", "USP_RPT_AUDITANET_GET_IMPUESTOSADECUADO_AXOPAGINADO"
                               , fechainicial.ToString().Replace("'", "''"), fechafinal.ToString().Replace("'", "''")
                               , String.IsNullOrWhiteSpace(Origen) ? "null" : "'" + Origen.Replace("'", "''") + "'"
                               , String.IsNullOrWhiteSpace(RfcEmisor) ? "null" : "'" + RfcEmisor.Replace("'", "''") + "'"
                               , String.IsNullOrWhiteSpace(RFCReceptor) ? "null" : "'" + RFCReceptor.Replace("'", "''") + "'"
                               , String.IsNullOrWhiteSpace(FolioFiscal) ? "null" : "'" + FolioFiscal.Replace("'", "''") + "'", 
                               conti, NumPag);


                            TAXAS = SqlHelper.ExecuteDatatable(query, item.Conexion);
                            // Same arguments as the tax query, plus a trailing 1, for the
                            // comprobantes procedure whose rows go into the workbook.
                            string query1 = String.Format("EXEC [DBO].[{0}]  '{1}', '{2}',{3},{4},{5},{6},{7},{8},{9}", "USP_RPT_AUDITANET_GET_COMPROBANTES_AXO_EXCEL"
                                , fechainicial.ToString().Replace("'", "''"), fechafinal.ToString().Replace("'", "''")
                                , String.IsNullOrWhiteSpace(Origen) ? "null" : "'" + Origen.Replace("'", "''") + "'"
                                , String.IsNullOrWhiteSpace(RfcEmisor) ? "null" : "'" + RfcEmisor.Replace("'", "''") + "'"
                                , String.IsNullOrWhiteSpace(RFCReceptor) ? "null" : "'" + RFCReceptor.Replace("'", "''") + "'"
                                , String.IsNullOrWhiteSpace(FolioFiscal) ? "null" : "'" + FolioFiscal.Replace("'", "''") + "'",
                                conti, NumPag,1);
                            
                          
                            // Rows per sheet follow the page size NumPag.
                            da.RowsPerSheet=NumPag;
                            // GetData runs query1 on the business connection and writes into
                            // FileName, using this page's TAXAS.
                            da.GetData(item.Conexion, query1, firstload, TAXAS, FileName);
                             
                            firstload = false;
                        }

                    }
                }
                // Auto-filter and opening the file happen once, after every business and page has
                // been written.
                da.AutoFilter(FileName);
                LORVAVEX.PROCNASA.BusinessLayer.CLS_Excel.OpenExcelFile(FileName);

            }
            catch (Exception ex)
            {
                // The error text includes the stack trace and goes to Callback_GralCallBackExcel
                // as an ERROR step.
                callback2.FireEvent(new CLS_BackgroundResponseInfo
                {
                    StepCustom = "ERROR",
                    MssgError = String.Format("ExportExcel: {0}", ex.Message + Environment.NewLine + ex.StackTrace),

                });
            }
            finally
            {

                // HIDEMESSAGE is sent whether the export succeeded or failed, so the form is
                // always restored.
                callback2.FireEvent(new CLS_BackgroundResponseInfo
                {
                    StepCustom = "HIDEMESSAGE",
                });
            }

        }


        /// <summary>
        /// Handles the steps DataExcel sends. ERROR only shows the message, because the HIDEMESSAGE
        /// that always follows is the step that restores the form.
        /// </summary>
        private void Callback_GralCallBackExcel(Object sender, CLS_BackgroundResponse e)
        {
            try
            {
                switch (e.Response.StepCustom)
                {
                    case "ERROR":

                        MessageBox.Show(e.Response.MssgError, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case "MESSAGE":
                        LoadingSplash.Show(e.Response.MssgGral, e.Response.MssgDet);
                        break;
                    // Forces a garbage collection after the export, re-enables controls, hides the
                    // splash, resizes grid columns and clears the status text.
                    case "HIDEMESSAGE":
                        GC.Collect();
                        ControlsEnable();
                        LoadingSplash.Hide();
                        resizeColumn();
                        base.SetProgramMessage(String.Empty);


                        break;
                    
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("Callback_GralCallBackexcel: {0}", ex.Message), "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// Asks for an .xlsx path with a save dialog.
        /// </summary>
        public string GetFileName()

        {
            SaveFileDialog fdlg = new SaveFileDialog();

            fdlg.DefaultExt = "xlsx";
            fdlg.Filter = "Documentos de Excel(*.xlsx)|*.xlsx";
            fdlg.RestoreDirectory = true;
            fdlg.Title = "Indique el nombre del archivo a guardar.";
            fdlg.ShowDialog();


            // The DialogResult is not read, so the caller gets FileName however the dialog left
            // it.
            return fdlg.FileName;
        }


        #endregion

        /// <summary>
        /// Standard dispose: owned components are released only when disposing is true, and the
        /// base form is always disposed.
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
