/*
 * Maps lists of command parameters onto forms and background jobs for SAT invoice download,
 * payment complements, article 69/69B lists, supplier import and voucher search, and then opens
 * the form or runs the job. Most entry points check the list length, convert text values ("1"
 * meaning true, dates, integers) and either put them on the new form or replace the static
 * CLS_SATProcess.CurrentSettings before calling performForm. That static object is shared state,
 * so a later call with parameters overwrites what an earlier call set. A null or empty list
 * usually opens the same form in manual mode. A list that is too short shows a message and opens
 * nothing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.SATProcess;
using static LORVAVEX.PROCNASA.GLOBAL;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.SATProcess;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.ERP;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.ERP;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.SATWSProcess;


using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Articulo69;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.Articulo69;
using LORVAVEX.PROCNASA.Classes;
using System.Data;
using System.Text;
using System.IO;
using System.Collections;
using LORVAVEX.PROCNASA.Controls;
using System.Collections.Generic;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.SATWSProcess;
using DevExpress.XtraSplashScreen;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.MINETRA.WinForms.eBook;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core;
using LORVAVEX.MINETRA.Satelites.Guardata.WinForms;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Classes
{
    public partial class CLS_Execute : CLS_BaseWinFormsExecute
    {
        /// <summary>
        /// Runs the SAT download form in auto mode. With no parameters the form opens in manual
        /// mode and CurrentSettings is left as it was. With parameters, at least four are needed:
        /// initial date, final date, save-issued flag and save-received flag. Only the exact string
        /// "1" turns a flag on, so "true" or " 1" count as false.
        /// </summary>
        private void performFindUUID(List<string> ParameterList)
        {
            xANC560010 c = new xANC560010();
            if (ParameterList != null && ParameterList.Count > 0)
            {
                if (ParameterList.Count < 4)
                {
                    MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                #region " CurrentSettings "
                // A new settings object replaces the shared static one, so no value from a
                // previous run carries over.
                CLS_SATProcess.CurrentSettings = new Core.EntityObjects.SATProcess.CLS_SATProcess_Info();
                // Convert.ToDateTime parses with the current culture. An unparsable value throws
                // here, and nothing in this method catches it.
                CLS_SATProcess.CurrentSettings.InitialDate = Convert.ToDateTime(ParameterList[0]);
                CLS_SATProcess.CurrentSettings.FinalDate = Convert.ToDateTime(ParameterList[1]);
                CLS_SATProcess.CurrentSettings.SaveInvoice = (ParameterList[2].Equals("1")) ? true : false;
                CLS_SATProcess.CurrentSettings.SaveReceived = (ParameterList[3].Equals("1")) ? true : false;
                #endregion

                c.IsAuto = true;
                // Both the form's IsAuto and the static IsAutoImport are set. The form instance
                // and the shared process state each carry the auto flag.
                CLS_SATProcess.IsAutoImport = true;
            }
            this.performForm(c);
        }
        /// <summary>
        /// Web-service variant of the download. The same four values go onto the form instance, not
        /// onto CLS_SATProcess.CurrentSettings, and IsAutoImport is not touched. An optional fifth
        /// value of "1" turns on showMesssages.
        /// </summary>
        private void performFindUUIDWS(List<string> ParameterList)
        {
            xANC630010 c = new xANC630010();
            if (ParameterList != null && ParameterList.Count > 0)
            {
                if (ParameterList.Count < 4)
                {
                    MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                c.InitialDate = Convert.ToDateTime(ParameterList[0]);
                c.FinalDate = Convert.ToDateTime(ParameterList[1]);
                c.SaveInvoice = (ParameterList[2].Equals("1")) ? true : false;
                c.SaveReceived = (ParameterList[3].Equals("1")) ? true : false;
                // Only a list of exactly five values reads the fifth. With six or more,
                // showMesssages keeps the form's default.
                if (ParameterList.Count == 5)
                {
                    c.showMesssages = (ParameterList[4].Equals("1")) ? true : false;
                }
                c.IsAuto = true;
            }
            this.performForm(c);
        }
        /// <summary>
        /// Same parameter rules and shared-settings handling as performFindUUID, but it opens the
        /// payment-complement download form xANC560110.
        /// </summary>
        private void performFindUUIDPagos(List<string> ParameterList)
        {
            xANC560110 c = new xANC560110();
            if (ParameterList != null && ParameterList.Count > 0)
            {
                if (ParameterList.Count < 4)
                {
                    MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                #region " CurrentSettings "
                CLS_SATProcess.CurrentSettings = new Core.EntityObjects.SATProcess.CLS_SATProcess_Info();
                CLS_SATProcess.CurrentSettings.InitialDate = Convert.ToDateTime(ParameterList[0]);
                CLS_SATProcess.CurrentSettings.FinalDate = Convert.ToDateTime(ParameterList[1]);
                CLS_SATProcess.CurrentSettings.SaveInvoice = (ParameterList[2].Equals("1")) ? true : false;
                CLS_SATProcess.CurrentSettings.SaveReceived = (ParameterList[3].Equals("1")) ? true : false;
                #endregion

                c.IsAuto = true;
                CLS_SATProcess.IsAutoImport = true;
            }
            this.performForm(c);
        }

        /// <summary>
        /// Downloads both full lists from the FacturakService web service and writes them into the
        /// chosen folder as Art69.csv and Art69B.csv. File.WriteAllText replaces any earlier files
        /// with those names. The header line is built from the column names, then one line is
        /// written per row.
        /// </summary>
        private void PerformLnFull()
        {
            try
            {
                FolderBrowserDialog folder = new FolderBrowserDialog();
                // The dialog's result is not checked. A cancelled dialog gives an empty
                // SelectedPath, which skips the export, but the completion message still appears.
                folder.ShowDialog();
                string path = folder.SelectedPath;
                if (!string.IsNullOrEmpty(path))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    Core.mx.com.facturak.www.FacturakService ws = new Core.mx.com.facturak.www.FacturakService();
                    DataTable dataTable = ws.GetFull69();
                    DataTable dataTable2 = ws.GetFull69B();
                    StringBuilder sb = new StringBuilder();
                    IEnumerable<string> columnNames = dataTable.Columns.Cast<DataColumn>().
                    Select(column => column.ColumnName);
                    sb.AppendLine(string.Join(",", columnNames));

                    foreach (DataRow row in dataTable.Rows)
                    {
                        // Commas are removed from the Nombre value because commas separate the
                        // fields. A name such as "Ventas, SA" is written as "Ventas SA" and stays
                        // one column. This changes the DataTable row in place before ItemArray is
                        // read.
                        row["Nombre"] = row["Nombre"].ToString().Replace(",", "");
                        IEnumerable<string> fields = row.ItemArray.Select(field => field.ToString());
                        sb.AppendLine(string.Join(",", fields));
                    }
                    File.WriteAllText(path + "\\Art69.csv", sb.ToString());


                    StringBuilder sb1 = new StringBuilder();
                    IEnumerable<string> columnNames1 = dataTable2.Columns.Cast<DataColumn>().
                    Select(column => column.ColumnName);
                    sb1.AppendLine(string.Join(",", columnNames1));

                    foreach (DataRow row in dataTable2.Rows)
                    {
                        row["Nombre"] = row["Nombre"].ToString().Replace(",", "");
                        IEnumerable<string> fields = row.ItemArray.Select(field => field.ToString());
                        sb1.AppendLine(string.Join(",", fields));
                    }
                    File.WriteAllText(path + "\\Art69B.csv", sb1.ToString());


                }
                MessageBox.Show("Proceso Completado", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);


            }
            catch (Exception ex)
            {
                // Any failure, including a missing Nombre column or a service error, is rethrown
                // with the method name in front of the message. The finally block still restores
                // the cursor.
                throw new Exception("PerformLnFull: " + ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Opens the payment-complements form with Tipo set from the first parameter. The message
        /// suggests C or P, but the value is passed on without checking it.
        /// </summary>
        private void PerformComplementosPagos(List<string> ParameterList)
        {
            if (ParameterList != null && ParameterList.Count > 0)
            {
                xERP130010 x = new xERP130010();
                x.Tipo = ParameterList[0];
                this.performForm(x);
            }
            else
            {
                MessageBox.Show("Hace falta un parámetro.\nConsidere agregar: C = Clientes P = Proveedores según el tipo de reporte que desea visualizar.", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }
        /// <summary>
        /// Opens the payment-complement report form. The first parameter becomes Tipo.
        /// </summary>
        private void PerformReporteComplementosPagos(List<string> ParameterList)
        {
            if (ParameterList == null || ParameterList.Count <= 0)
            {
                MessageBox.Show("Hace falta un parámetro.\nConsidere agregar: C = Clientes P = Proveedores según el tipo de reporte que desea visualizar.", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            xERP130011 x = new xERP130011();
            x.Tipo = ParameterList[0];
            // AutoConciliacion is set only when there are at least two values. It becomes true
            // when any value, the first included, contains "AUTO" (ordinal, case-sensitive).
            // ["P","AUTO"] gives true, ["P","auto"] gives false, and ["AUTO"] alone leaves the
            // form's default.
            if (ParameterList.Count > 1)
                x.AutoConciliacion = ParameterList.FindAll(delegate (string p) { return p.Contains("AUTO"); }).Count > 0 ? true : false;
            this.performForm(x);
        }
        /// <summary>
        /// Sends the article 69 or 69B result by email through the matching business class. A wait
        /// form is shown while it runs. A missing list is turned into an exception, so the user
        /// sees it through the same error message box as send failures.
        /// </summary>
        private void performSendEmail(List<string> ParameterList)
        {
            SplashScreenManager splashScreenManager = new SplashScreenManager(this.ParentForm, typeof(LORVAVEX.MINETRA.WinForms.WaitForm1), false, false);
            try
            {
                if (ParameterList != null && ParameterList.Count > 0)
                {
                    splashScreenManager.ShowWaitForm();
                    splashScreenManager.SetWaitFormCaption("Por favor espere un momento...");
                    // The first value selects the list: "0" for article 69, "1" for article 69B.
                    // Any other value sends nothing but still shows and closes the wait form. With
                    // four or more values, positions 1 to 3 are the three options; with fewer, all
                    // three are "1".
                    if (ParameterList[0].ToString() == "0")
                    {
                        splashScreenManager.SetWaitFormDescription("Obteniendo información...");
                        CLS_Articulo69BAL artBal = new CLS_Articulo69BAL();
                        splashScreenManager.SetWaitFormDescription("Enviando Correo");
                        if (ParameterList.Count > 3)
                            artBal.SendEmailResult(ParameterList[1].ToString(), ParameterList[2].ToString(), ParameterList[3].ToString());
                        else
                            artBal.SendEmailResult("1", "1", "1");
                    }
                    if (ParameterList[0].ToString() == "1")
                    {
                        splashScreenManager.SetWaitFormDescription("Obteniendo información...");
                        CLS_Articulo69B_BAL artBal = new CLS_Articulo69B_BAL();
                        splashScreenManager.SetWaitFormDescription("Enviando Correo");
                        if (ParameterList.Count > 3)
                            artBal.SendEmailResult(ParameterList[1].ToString(), ParameterList[2].ToString(), ParameterList[3].ToString());
                        else
                            artBal.SendEmailResult("1", "1", "1");
                    }
                    // The wait form is closed only on the normal path. On failure the catch block
                    // closes it, but only if it is still visible.
                    splashScreenManager.CloseWaitForm();
                }
                else
                {
                    throw new Exception("No se recibieron todos los parámetros necesarios: 0 - Art 69 o 1 - Art 69B, 0 - Con detalle o 1 - Sin detalle");
                }
            }
            catch (Exception ex)
            {
                if (splashScreenManager.IsSplashFormVisible)
                    splashScreenManager.CloseWaitForm();

                MessageBox.Show(string.Format("performSendEmail: {0}", ex.Message), "Información", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Empties the ERP supplier data with Truncate, then imports from the first parameter,
        /// which is passed to ImportSupplierERP unchanged. The order matters: the import starts
        /// from whatever state Truncate leaves.
        /// </summary>
        private void PerformLoadSupplierVendorMaster(List<string> ParameterList)
        {
            SplashScreenManager splashScreenManager = new SplashScreenManager(this.ParentForm, typeof(LORVAVEX.MINETRA.WinForms.WaitForm1), false, false);
            try
            {
                if (ParameterList != null && ParameterList.Count > 0)
                {
                    CLS_SupplierERP_BAL supplierBal = new CLS_SupplierERP_BAL();
                    supplierBal.Truncate();
                    supplierBal.ImportSupplierERP(ParameterList[0]);
                }
                else
                    MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                if (splashScreenManager.IsSplashFormVisible)
                    splashScreenManager.CloseWaitForm();

                MessageBox.Show(string.Format("PerformLoadSupplierVendorMaster: {0}", ex.Message), "Información", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Opens the supplier list form modally through ShowDialog, not performForm, with the first
        /// parameter as the supplier RFC.
        /// </summary>
        public void performListaNegraProveedores(List<string> ParameterList)
        {
            if (ParameterList != null && ParameterList.Count > 0)
            {
                xANC290110 supplierList = new xANC290110();
                supplierList.RFCProveedor = ParameterList[0];
                supplierList.ShowDialog();
            }
            else
                MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Needs exactly two parameters. The second is used as both the issued and the received
        /// UUID value. Any other count opens the form in manual mode without a login.
        /// </summary>
        private void performFindUUIDWSCN(List<string> ParameterList)
        {
            xANC590010 c = new xANC590010();
            if (ParameterList != null && ParameterList.Count > 0)
            {
                if (ParameterList.Count == 2)
                {
                    string ambiente = ParameterList[0];
                    VerifySelectProject(ParameterList);
                    int intentos = 0;
                    bool reiniciar = true;
                    // Repeats the SAT login dialog until it succeeds, for at most three attempts.
                    // A failed third attempt throws "No se pudo iniciar sesión en SAT" out of this
                    // method, and no form is opened.
                    while (reiniciar)
                    {
                        intentos++;
                        bool cancelar = true;
                        xANC100013 z = new xANC100013();
                        // The login dialog is set to 5 by 5 pixels before it is shown.
                        // AttemptLogin passes it the current attempt number, starting at 1.
                        z.Size = new System.Drawing.Size(5, 5);
                        z.AttemptLogin = intentos;
                        z.ShowDialog();
                        // An attempt fails when the dialog reports an error, when it has no
                        // browser, or when the browser is not on the expected portal address. When
                        // it is on that address and a document is loaded, the attempt also fails
                        // if the search panel element is missing. With no document loaded, the
                        // attempt counts as a success.
                        if (!string.IsNullOrEmpty(z.ErrorMessage))
                            cancelar = false;
                        else if (z.WebBrowserSAT == null)
                            cancelar = false;
                        else if (z.WebBrowserSAT != null)
                            if (z.WebBrowserSAT.Url.ToString() != "https://portalcfdi.facturaelectronica.sat.gob.mx/")
                                cancelar = false;
                        else if (z.WebBrowserSAT != null)
                            if (z.WebBrowserSAT.Document != null)
                                if (z.WebBrowserSAT.Document.GetElementById("ctl00_MainContent_UpnlBusqueda") == null)
                                    cancelar = false;
                        if (!cancelar && intentos == 3)
                            throw new Exception("No se pudo iniciar sesión en SAT");
                        if (cancelar)
                            reiniciar = false;
                    }
                    c.UUIDEmitidos = ParameterList[1];
                    c.UUIDRecibidos = ParameterList[1];
                    c.IsAuto = true;
                }
            }
            this.performForm(c);
        }

        /// <summary>
        /// Builds the global ERP payments CSV through CLS_PagosERP. The first parameter is the
        /// type, and the optional second is a date string that stays empty when absent. The wait
        /// form is created here but not shown; it is handed to CLS_PagosERP as its LoadingSplash.
        /// </summary>
        private void ReporteGlobalERP(List<string> ParameterList)
        {
            if (ParameterList == null || ParameterList.Count <= 0)
            {
                MessageBox.Show("Hace falta un parámetro.\nConsidere agregar: C = Clientes P = Proveedores según el tipo de reporte que desea visualizar.", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string tipo = ParameterList[0].ToString();
                string fecha = "";
                if (ParameterList.Count > 1)
                {
                    fecha = ParameterList[1].ToString();
                }
                SplashScreenManager LoadingSplash = new SplashScreenManager(this.ParentForm, typeof(LORVAVEX.MINETRA.WinForms.WaitForm1), false, false);
                CLS_PagosERP pagosErp = new CLS_PagosERP();
                pagosErp.LoadingSplash = LoadingSplash;
                pagosErp.CreateFileCsv(tipo,fecha);
            }
        }
        /// <summary>
        /// Runs ExecuteAssemblyBookStructure. The completion message appears only when it returns
        /// more than zero; zero or a negative result ends silently. Errors are shown as a plain
        /// message box.
        /// </summary>
        private void ExclusionPagosREP()
        {
            try
            {
                ChkAuditaNET UpdateFilesAuditaNET = new ChkAuditaNET();
                int i = UpdateFilesAuditaNET.ExecuteAssemblyBookStructure();
                if (i > 0)
                {
                    MessageBox.Show("Proceso terminado", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Hands the CSV import entirely to CLS_FieldsImport_BAL.ImportarCSV, without parameters.
        /// </summary>
        private void ImportarArchivosCSV()
        {
            CLS_FieldsImport_BAL User = new CLS_FieldsImport_BAL();
            User.ImportarCSV();
        }
        /// <summary>
        /// Opens the CFDI XML load form with options taken from up to ten parameters. Position 0 is
        /// required: a null or empty list fails on paramList[0] and is rethrown with the method
        /// name in front. "-1" in position 0 uses the configured ImportErrorPath, and any other
        /// value is used as the path.
        /// </summary>
        private void PerformImportXMLManual(List<string> paramList)
        {
            try
            {
                string path = string.Empty;
                bool ImportClients = false;
                bool ImportSuppliers = false;
                bool ImportSupplierProduct = false;
                bool ImportProducts = false;
                bool ImportEmployes = false;
                bool ImportEmployesProduct = false;
                // Overwrite and keepFiles start as true. Every import flag and autoStart start as
                // false. A position that is missing keeps these defaults; it does not fall back to
                // the general configuration.
                bool overwrite = true;
                bool keepFiles = true;
                bool autoStart = false;
                CLS_SolicitudInfo xImport = new CLS_SolicitudInfo();
                CLS_GeneralConfig_BAL gConfBal = new CLS_GeneralConfig_BAL();
                CLS_GeneralConfig_Info cGeneralConfig = gConfBal.GetGeneralConfigInfo();

                if (paramList[0].ToString().ToUpper() != "-1")
                    path = paramList[0].ToString();
                else
                    path = cGeneralConfig.ImportErrorPath;

                if (paramList.Count > 1)
                {
                    // Only "0" or "1" change the default; any other text keeps it. ["C:\\x","7"]
                    // still gives overwrite true.
                    if (paramList[1].ToString() == "0")
                    {
                        overwrite = false;
                    }
                    if (paramList[1].ToString() == "1")
                    {
                        overwrite = true;
                    }
                }

                if (paramList.Count > 2)
                {
                    if (paramList[2].ToString() == "0")
                    {
                        keepFiles = false;
                    }
                    if (paramList[2].ToString() == "1")
                    {
                        keepFiles = true;
                    }
                }

                if (paramList.Count > 3)
                {
                    // For positions 3 to 8, "-1" or an empty string takes the matching value from
                    // the general configuration, "0" or "1" set the flag directly, and anything
                    // else leaves it false. Example: ["-1","0","1","-1","1"] gives the configured
                    // path, overwrite false, keepFiles true, clients from the configuration,
                    // suppliers true, and every other flag false.
                    if (paramList[3].ToString() == "-1" || paramList[3].ToString() == "")
                    {
                        ImportClients = cGeneralConfig.AutoImmportClient;
                    }
                    if (paramList[3].ToString() == "0")
                    {
                        ImportClients = false;
                    }
                    if (paramList[3].ToString() == "1")
                    {
                        ImportClients = true;
                    }
                }

                if (paramList.Count > 4)
                {
                    if (paramList[4].ToString() == "-1" || paramList[4].ToString() == "")
                    {
                        ImportSuppliers = cGeneralConfig.AutoImmportSupplier;
                    }
                    if (paramList[4].ToString() == "0")
                    {
                        ImportSuppliers = false;
                    }
                    if (paramList[4].ToString() == "1")
                    {
                        ImportSuppliers = true;
                    }
                }

                if (paramList.Count > 5)
                {
                    if (paramList[5].ToString() == "-1" || paramList[5].ToString() == "")
                    {
                        ImportSupplierProduct = cGeneralConfig.AutoImportSupplierProduct;
                    }
                    if (paramList[5].ToString() == "0")
                    {
                        ImportSupplierProduct = false;
                    }
                    if (paramList[5].ToString() == "1")
                    {
                        ImportSupplierProduct = true;
                    }
                }

                if (paramList.Count > 6)
                {
                    if (paramList[6].ToString() == "-1" || paramList[6].ToString() == "")
                    {
                        ImportProducts = cGeneralConfig.AutoImmportProduct;
                    }
                    if (paramList[6].ToString() == "0")
                    {
                        ImportProducts = false;
                    }
                    if (paramList[6].ToString() == "1")
                    {
                        ImportProducts = true;
                    }
                }

                if (paramList.Count > 7)
                {
                    if (paramList[7].ToString() == "-1" || paramList[7].ToString() == "")
                    {
                        ImportEmployes = cGeneralConfig.AutoImmportTrabajador;
                    }
                    if (paramList[7].ToString() == "0")
                    {
                        ImportEmployes = false;
                    }
                    if (paramList[7].ToString() == "1")
                    {
                        ImportEmployes = true;
                    }
                }

                if (paramList.Count > 8)
                {
                    if (paramList[8].ToString() == "-1" || paramList[8].ToString() == "")
                    {
                        ImportEmployesProduct = cGeneralConfig.AutoImportTrabajadorProduct;
                    }
                    if (paramList[8].ToString() == "0")
                    {
                        ImportEmployesProduct = false;
                    }
                    if (paramList[8].ToString() == "1")
                    {
                        ImportEmployesProduct = true;
                    }
                }

                if (paramList.Count > 9)
                {
                    // For autoStart only "1" turns it on. "-1", "" and "0" all give false.
                    if (paramList[9].ToString() == "-1" || paramList[9].ToString() == "")
                    {
                        autoStart = false;
                    }
                    if (paramList[9].ToString() == "0")
                    {
                        autoStart = false;
                    }
                    if (paramList[9].ToString() == "1")
                    {
                        autoStart = true;
                    }
                }
               
                // The import flags, Overwrite and KeepFiles go into the request object. The path
                // and AutoStart are set on the form itself.
                xImport.ImportClients = ImportClients;
                xImport.ImportEmployes = ImportEmployes;
                xImport.ImportEmployesProduct = ImportEmployesProduct;
                xImport.ImportProducts = ImportProducts;
                xImport.ImportSuplierProduct = ImportSupplierProduct;
                xImport.ImportSuppliers = ImportSuppliers;
                xImport.Overwrite = overwrite;
                xImport.KeepFiles = keepFiles;

                Forms.SATProcess.xANC710010 LoadCFDI = new Forms.SATProcess.xANC710010();
                LoadCFDI.Path = path;
                LoadCFDI.solicitud = xImport;
                LoadCFDI.AutoStart = autoStart;
                LoadCFDI.ShowDialog();
            }
            catch (Exception ex)
            {
                throw new Exception("PerformImportXMLManual: " + ex.Message);
            }
        }
        /// <summary>
        /// SAT download for a period counted back from today. It needs at least six values: initial
        /// date, final date, save issued, save received, overwrite and a day count. Positions 6 to
        /// 9 are optional.
        /// </summary>
        public void PerformSATProcessCurrentDay(List<string> ParameterList)
        {
            xANC210015 processForm = new xANC210015();
            if (ParameterList != null && ParameterList.Count > 0)
            {

                if (ParameterList.Count < 6)
                {
                    MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                #region " CurrentSettings "
                CLS_SATProcess.CurrentSettings = new Core.EntityObjects.SATProcess.CLS_SATProcess_Info();
                CLS_SATProcess.CurrentSettings.InitialDate = Convert.ToDateTime(ParameterList[0]);
                CLS_SATProcess.CurrentSettings.FinalDate = Convert.ToDateTime(ParameterList[1]);
                CLS_SATProcess.CurrentSettings.SaveInvoice = (ParameterList[2].Equals("1")) ? true : false;
                CLS_SATProcess.CurrentSettings.SaveReceived = (ParameterList[3].Equals("1")) ? true : false;
                CLS_SATProcess.CurrentSettings.Overwrite = (ParameterList[4].Equals("1")) ? true : false;
                // A day count above zero replaces both dates. Run on the 10th with 3, the period
                // becomes the 7th to the 10th. Positions 0 and 1 are still parsed first, so they
                // must be valid dates even then. A count of 0 keeps them as given. A non-numeric
                // count throws FormatException from Convert.ToInt32.
                if (Convert.ToInt32(ParameterList[5]) > 0)
                {
                    CLS_SATProcess.CurrentSettings.FinalDate = DateTime.Today;
                    CLS_SATProcess.CurrentSettings.InitialDate = DateTime.Today.AddDays((Convert.ToInt32(ParameterList[5])) * -1);
                }

                processForm.IsAuto = true;
                CLS_SATProcess.IsAutoImport = true;

                // KeepFiles is true only for a number greater than zero. Non-numeric text throws.
                if (!(ParameterList.Count < 7))
                    CLS_SATProcess.CurrentSettings.KeepFiles = (Convert.ToInt32(ParameterList[6]) <= 0) ? false : true;

                if (!(ParameterList.Count < 8))
                    CLS_SATProcess.CurrentSettings.Complement = ParameterList[7].ToString();
                
                // "1" in position 8 narrows the period to the single initial day. With a count of
                // 3 on the 10th, both dates become the 7th.
                if (!(ParameterList.Count < 9))
                {
                    if (ParameterList[8] == "1")
                        CLS_SATProcess.CurrentSettings.FinalDate = CLS_SATProcess.CurrentSettings.InitialDate;    
                }
                if (!(ParameterList.Count < 10))
                    CLS_SATProcess.CurrentSettings.CFDIStatus = ParameterList[9].ToString();

                #endregion
            }
            this.performForm(processForm);
        }
        /// <summary>
        /// Shows the predefined "GetComprobantesSAT" report for the voucher found by UUID. Any
        /// failure, including a UUID that is not found, is shown as a message that includes the
        /// stack trace.
        /// </summary>
        public void PerformVerPDF(string UUID)
        {
            try
            {
                CLS_ReportInfo report;
                CLS_gMaestraSAT_BAL UUIDBAL = new CLS_gMaestraSAT_BAL();
                CLS_gMaestraInfo UUIDSATInfo;
                CLS_gComproanteSAT_BAL comprobanteSAT = new CLS_gComproanteSAT_BAL();
                UUIDSATInfo = UUIDBAL.GetEntityObjectByUUID(UUID, null);

                #region "LLamado al Reporte Predefinido"
                CLS_ReportBAL reportBAL = new CLS_ReportBAL();
                report = reportBAL.GetReport("GetComprobantesSAT");
                if (report == null)
                    throw new Exception("No se ha encontrado el reporte.");
                #endregion

                ArrayList listIds = new ArrayList();
                string ComprobantesIDs = string.Empty;
                CLS_QRCodeBAL qrCodeBAL = new CLS_QRCodeBAL();
                CLS_gComprobanteInfo CFDIInfo;
                int typeID = 99;

                // ComprobantesIDs is empty at this point, so the list passed to the report holds
                // only this voucher's ID.
                if (string.IsNullOrEmpty(ComprobantesIDs))
                    ComprobantesIDs = UUIDSATInfo.ID.ToString();
                else
                    ComprobantesIDs = string.Format("{0},{1}", ComprobantesIDs, UUIDSATInfo.ID);

                // A QR code row is built only when the voucher detail exists. It is stored under
                // typeID and the voucher ID before PerformReport runs, and DeleteQRCode removes
                // the row with the same pair afterwards.
                CFDIInfo = comprobanteSAT.GetEntityObject(UUIDSATInfo.ID);
                if (CFDIInfo != null)
                    qrCodeBAL.BuildAndInsertQRCode(typeID,
                        UUIDSATInfo.ID,
                        UUIDSATInfo.Total,
                        UUIDSATInfo.TipoDeCambio,
                        UUIDSATInfo.VersionCFDI,
                        CFDIInfo.SelloCFD,
                        UUIDSATInfo.RFCEmisor,
                        UUIDSATInfo.RFCReceptor,
                        UUIDSATInfo.uuid,
                        2);

                listIds.Add(ComprobantesIDs);
                CLS_Report rpt = new CLS_Report();
                // The report gets its connection string from the global CONFIG, not from the
                // business classes above.
                rpt.connectionString = CONFIG.SystemConnectionString;
                rpt.PerformReport(report.Id, listIds, 0);
                qrCodeBAL.DeleteQRCode(typeID, ComprobantesIDs);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// The form is created in a using block, so it is disposed once its modal dialog closes.
        /// This xANC710010 comes from the Forms namespace, not from the Forms.SATProcess one used
        /// for the XML import.
        /// </summary>
        public void PerformVisorFacturasIngreso()
        {
            using (Forms.xANC710010 c = new Forms.xANC710010())
            {
                c.ShowDialog();
            }
        }
        /// <summary>
        /// Opens the advanced search for imported vouchers, with AuditaNET as the default
        /// satellite. An integer first parameter selects another SatelliteType. Enum.ToObject
        /// accepts values that are not defined in the enum, and non-numeric text raises a
        /// FormatException that is shown as a warning.
        /// </summary>
        public void ComprobantesImportadosBusquedaAvanzada(List<string> parameters)
        {
            try
            {
				xANC110312 form = new xANC110312();
                form.CurrentSatellite = xANC110012.SatelliteType.AuditaNET;
                if (parameters != null && parameters.Count > 0)
                {
                    int type = Convert.ToInt32(parameters[0]);
					form.CurrentSatellite = (xANC110012.SatelliteType)Enum.ToObject(typeof(xANC110012.SatelliteType), type);
                }
                this.performForm(form);
            }
            catch (Exception ex)
            {
                MessageBox.Show("ComprobantesImportadosBusquedaAvanzada: " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Same parameter handling as ComprobantesImportadosBusquedaAvanzada, but it opens the
        /// xANC780010 search form. Its error message uses the same prefix text as that method.
        /// </summary>
        public void ComprobantesImportadosBusquedaAvanzadaMejorada(List<string> parameters)
        {
            try
            {
                xANC780010 form = new xANC780010();
                form.CurrentSatellite = xANC110012.SatelliteType.AuditaNET;
                if (parameters != null && parameters.Count > 0)
                {
                    int type = Convert.ToInt32(parameters[0]);
                    form.CurrentSatellite = (xANC110012.SatelliteType)Enum.ToObject(typeof(xANC110012.SatelliteType), type);
                }
                this.performForm(form);
            }
            catch (Exception ex)
            {
                MessageBox.Show("ComprobantesImportadosBusquedaAvanzada: " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
