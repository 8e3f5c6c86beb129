/*
 * Sends notification emails for the rows of an ERP payment grid, exports a grid to a spreadsheet
 * or PDF, and colors grid cells. For each row passed in, EnviarCorreo picks one of six email
 * templates from the row's Plantilla1 to Plantilla6 flags. It fills the template's placeholders,
 * including an HTML table that crearTablaDetalle builds from the rows of ALLgridControl with the
 * same NoDocumentoPago. It then sends the message over the SMTP settings from the client
 * configuration. Each outcome is written back into the row's CorreoEnviado and TipoError columns
 * through InsertarCorreosErroresyExistosos, so the bound grid shows the result. The email path
 * only works once ALLgridControl is bound to a DataTable that has those columns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.MINETRA.CoreFoundation.Estuder.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.Estuder.EntityObjects;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.DefaultBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.DefaultBooks;
using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.Controls;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.ERP
{
    public partial class xERP140011 : eBookGeneralRibbonForm
    {
        DevExpress.Utils.OptionsLayoutGrid options;
        private CLS_BackgroundCallBack CallBack;
        private CTRL_LoadingSplash LoadingSplash;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem ExportarbarButtonItem;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private DevExpress.XtraBars.BarButtonItem SearchbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem XMLbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem VerFormatoBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem DescargarXMLbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem DescargarPDFBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem ResumenbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem ExcelDetalladobarButtonItem;
        /// <summary>
        /// crearTablaDetalle casts this control's DataSource straight to DataTable. Binding it to
        /// anything else, such as a DataView or a list, makes every email build fail.
        /// </summary>
        public DevExpress.XtraGrid.GridControl ALLgridControl;
        public DevExpress.XtraGrid.Views.Grid.GridView ALLgridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit Plantilla2RepositoryItemCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn ANogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ANoDocumentogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ARFCEmpresagridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AClaveProveedorgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ARFCProveedorgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ARazonSocialProvgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FechaPagogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FormaPagogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn MonedagridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn TipoComprobantegridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ATipoCambiogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AMontoPagogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ASeriePagogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AFolioPagogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AUUIDPagogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AValidarExistenciagridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AValidarDatosCgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AExistenciaEmpresagridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit Plantilla1RepositoryItemCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit Plantilla3RepositoryItemCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit Plantilla4RepositoryItemCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit Plnatilla5RepositoryItemCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit Plantilla6RepositoryItemCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn AErroresgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AMensajesgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AUUIDComplementogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AFechaPagogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ARFCEmisorgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ANombreEmisorgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ARFCReceptorgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AMonedagridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ASerieFacturagridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AFolioFacturagridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AUUIDFacturagridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AMonedaDRgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AParcialidadgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ADepartamentogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AReferenciaERPgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AFechaRegistrogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AFechaFacturaciongridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AImporteFacturagridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AImportePagadogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ASaldoFacturagridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AUUIDFacturaSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AFechaFacturacionSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AFechaTimbradoSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AMonedaDRSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AImportePagadoSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AImporteFacturaSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ADif_FacturagridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ADif_PagogridColumn;
        private DevExpress.XtraBars.BarButtonItem CompararAuditbarButtonItem;
        private DevExpress.XtraGrid.Columns.GridColumn AMetodoPagogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ComentariosERPGridColumn;
        private DevExpress.XtraBars.BarButtonItem VerPagosBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem SelectButtonItem;
        private DevExpress.XtraBars.BarButtonItem UnselectButtonItem;
        private DevExpress.XtraBars.BarButtonItem NotificarbarButtonItem;
        public DevExpress.XtraGrid.GridControl ReportegridControl;
        public DevExpress.XtraGrid.Views.Grid.GridView FacturasgridView;
        private DevExpress.XtraGrid.Columns.GridColumn SerieFacturagridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FolioFacturagridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn UUIDFacturagridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn MonedaDRgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn TipoCambioDRgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn MetodoPagogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ParcialidadgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn DepartamentogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ReferenciaERPgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FechaRegistrogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FechaFacturaciongridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ImporteFacturagridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ImportePagadogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn SaldoFacturagridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ComentariosDetGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn UUIDFacturaSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn MonedaDRSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ImportePagadoSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ImporteFacturaSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn Dif_FacturagridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn Dif_PagogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ErroresDETgridColumn;
        public DevExpress.XtraGrid.Views.Grid.GridView ReportegridView;
        private DevExpress.XtraGrid.Columns.GridColumn CorreoEnviado;
        private DevExpress.XtraGrid.Columns.GridColumn NumeroColumn;
        private DevExpress.XtraGrid.Columns.GridColumn NoDocumentoPagoColumn;
        private DevExpress.XtraGrid.Columns.GridColumn RFCEmisorColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ClaveProveedorColumn;
        private DevExpress.XtraGrid.Columns.GridColumn RFCProveedorColumn;
        private DevExpress.XtraGrid.Columns.GridColumn RazonSocialProveedorColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FechaPagoColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FormaPagoColumn;
        private DevExpress.XtraGrid.Columns.GridColumn MonedaColumn;
        private DevExpress.XtraGrid.Columns.GridColumn TipoComprobanteColumn;
        private DevExpress.XtraGrid.Columns.GridColumn TipoCambioColumn;
        private DevExpress.XtraGrid.Columns.GridColumn MontoPagoColumn;
        private DevExpress.XtraGrid.Columns.GridColumn SeriePagoColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FolioPagoColumn;
        private DevExpress.XtraGrid.Columns.GridColumn UUIDPagoColumn;
        private DevExpress.XtraGrid.Columns.GridColumn MetodoPagoERPGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ValidarExistencia;
        private DevExpress.XtraGrid.Columns.GridColumn ValidarDatos;
        private DevExpress.XtraGrid.Columns.GridColumn ExistEmpresaColumn;
        private DevExpress.XtraGrid.Columns.GridColumn NotificarColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit8;
        private DevExpress.XtraGrid.Columns.GridColumn CorreoProveedorGridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn Plantilla1;
        private DevExpress.XtraGrid.Columns.GridColumn Plantilla2;
        private DevExpress.XtraGrid.Columns.GridColumn Plantilla3;
        private DevExpress.XtraGrid.Columns.GridColumn Plantilla4;
        private DevExpress.XtraGrid.Columns.GridColumn Plantilla5;
        private DevExpress.XtraGrid.Columns.GridColumn Plantilla6;
        private DevExpress.XtraGrid.Columns.GridColumn ErroresColumn;
        private DevExpress.XtraGrid.Columns.GridColumn msgColumn;
        private DevExpress.XtraGrid.Columns.GridColumn UUIDPagoSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FechaPagoSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn RFCEmisorSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn RFCReceptorSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn MonedaSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn MontoPagoSATGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn NombreEmisorSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FechaFacturacionSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FechaTimbradoSATgridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit NotificarRepositoryItemCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn MetodoPagoSATgridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ExisteSATrepositoryItemCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn TipoCambioDRSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn TipoCambioSATPagogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ObligatoriogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ObligatorioPagogridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ATipoCambioDRSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ATipoCambioPagoSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AMontoPagoSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ATipoCAmbioDRgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn EstatusPagoSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn PagoSustituidogridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit PagoSustituidorepositoryItemCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit EstatusPagoSATrepositoryItemCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ExistePagoSATrepositoryItemCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ObligatorioRepositoryItemCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn CambioEstatusgridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit CambioEstatusPagoRepositoryItemCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn AEstatusPagoSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FechaTimbradoSATFacturagridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FechaFacturacionSATFacturagridColumn;
        private DevExpress.XtraBars.BarButtonItem FilterbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem btnConciliacionManual;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraGrid.Columns.GridColumn EstatusGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit EstatusFacturaERPrepositoryItemCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn AEstatusFacturaGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn TipoErrorgridColumn;
        private DevExpress.XtraBars.BarButtonItem ForceBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem DeleteForceBarButtonItem;
        private DevExpress.XtraGrid.Columns.GridColumn FacturaConciliadoManualgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn PagoConciliadoManualgridColumn;
        private DevExpress.XtraBars.BarButtonItem RecordBarButtonItem;
        private DevExpress.XtraGrid.Columns.GridColumn TipoErrroPagoGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ObjetoImpDRgridColumn;
        private string fileNameConfig = string.Empty;

        int sumExisteSAT = 0;
        int sumExisteEmpresa = 0;
        int sumDatosCorrectos = 0;
        int sumEstatus = 0;

        private System.ComponentModel.IContainer components = null;

        #region Properties
 
        /// <summary>
        /// FInicio and FFin keep whatever strings are assigned, with no parsing or checks on
        /// assignment.
        /// </summary>
        public string FInicio { get; set; }
        public string FFin { get; set; }
        public DataSet dsGeneral { get; set; }
        public string Origen { get; set; }

        #endregion

        /// <summary>
        /// InitializeComponent creates and wires the designer-declared ribbon items, grids and
        /// columns, so it must run before any of those fields are touched.
        /// </summary>
        public xERP140011()
        {
            InitializeComponent();
        }

        #region Methods

        /// <summary>
        /// Sends one email for a single grid row and always records the outcome on that same row.
        /// If no template flag is set or the address column is null, the row is marked as failed
        /// and the method returns without throwing. Any exception along the way marks the row with
        /// a generic failure and is then rethrown to the caller. The row needs No, Plantilla1 to
        /// Plantilla6, CorreoProveedor, MontoPago, FechaPago, NoDocumentoPago, CorreoEnviado and
        /// TipoError columns.
        /// </summary>
        private void EnviarCorreo(DataRow row)
        {
            int folioComplemento = 0;
            try
            {
                // Convert.ToInt32 throws on DBNull or non-numeric text, which sends the row to the
                // catch block as a failed send.
                folioComplemento = Convert.ToInt32(row["No"]);

                CLS_EmailTemplateInfo emailInfo = new CLS_EmailTemplateInfo();
                CLS_EmailTemplate emailTemplate = new CLS_EmailTemplate();

                // The SMTP server, port, login, password and SSL flag used for sending all come
                // from this configuration object; the empty one created next is replaced by it
                // just before sending.
                CLS_ClientConfiguration estuderClientConfiguration = new CLS_ClientConfiguration();
                CLS_EstuderConfigurationInfo estuderInfo = estuderClientConfiguration.GetConfig();
                CLS_EstuderConfigurationInfo estuder = new CLS_EstuderConfigurationInfo();

                // The company's RazonSocial fills the @Empresa placeholder in the body.
                CLS_CompaniaBAL companiaBAL = new CLS_CompaniaBAL();
                CLS_CompaniaInfo empresaInfo = companiaBAL.GetCompaniaInfo();

                // The flags are checked in order 1 to 6 and the first one equal to exactly "SI"
                // wins. For example, if Plantilla2 and Plantilla4 are both "SI", template
                // "Plantilla ERP 2" is used. The comparison is case-sensitive, so "si" or " SI"
                // does not count as selected.
                if (row["Plantilla1"].ToString() == "SI")
                    emailInfo = emailTemplate.GetEmailTemplate("Plantilla ERP 1");

                else if (row["Plantilla2"].ToString() == "SI")
                    emailInfo = emailTemplate.GetEmailTemplate("Plantilla ERP 2");

                else if (row["Plantilla3"].ToString() == "SI")
                    emailInfo = emailTemplate.GetEmailTemplate("Plantilla ERP 3");

                else if (row["Plantilla4"].ToString() == "SI")
                    emailInfo = emailTemplate.GetEmailTemplate("Plantilla ERP 4");

                else if (row["Plantilla5"].ToString() == "SI")
                    emailInfo = emailTemplate.GetEmailTemplate("Plantilla ERP 5");

                else if (row["Plantilla6"].ToString() == "SI")
                    emailInfo = emailTemplate.GetEmailTemplate("Plantilla ERP 6");

                else
                {
                    // No template flag is set, so nothing is sent; the row is marked unsent and
                    // the method returns normally instead of throwing.
                    InsertarCorreosErroresyExistosos(row, false, "No se selecciono plantilla");
                    return;
                }


                // The template body is copied to a local string and rewritten step by step; it is
                // stored back into emailInfo only just before sending.
                string newBody = emailInfo.Body;

                List<string> destinatarios = new List<string>();
                string monto = String.Empty;
                // A null or DBNull address is recorded as "Correo no Definido" and the method
                // skips sending without throwing.
                if (row["CorreoProveedor"] == null || row["CorreoProveedor"] == DBNull.Value)
                {
                    InsertarCorreosErroresyExistosos(row, false, "Correo no Definido");
                }
                else
                {
                    foreach (string mail in row["CorreoProveedor"].ToString().Split(";".ToCharArray()))
                        destinatarios.Add(mail.Trim());

                    // The amount is converted once here for the spelled-out @letra text; the
                    // @monto text below converts MontoPago again from its string form.
                    double cantidad = Convert.ToDouble(row["MontoPago"]);
                    monto = Functions.NumeroALetra(cantidad);

                    // string.Replace is ordinal and replaces every occurrence, so each placeholder
                    // may appear several times in a template. Placeholders that are not in the
                    // body are left as they are.
                    newBody = newBody.Replace("@Empresa", empresaInfo.RazonSocial);
                    newBody = newBody.Replace("@tabla", crearTablaDetalle(row));
                    // N2 uses the current culture with a trailing space. For example, 1234.5
                    // becomes "1,234.50 " under an en-US culture.
                    newBody = newBody.Replace("@monto", string.Format("{0} ", Convert.ToDouble(row["MontoPago"].ToString()).ToString("N2")));
                    // FechaPago is parsed from its string form using the current culture and then
                    // written as day/month/year, so 2024-03-07 becomes "07/03/2024".
                    newBody = newBody.Replace("@FechaPago", Convert.ToDateTime(row["FechaPago"].ToString()).ToString("dd/MM/yyyy"));
                    newBody = newBody.Replace("@letra", monto);
                    emailInfo.Body = newBody;
                    estuder = estuderInfo;
                    // The SMTP login is passed both as the credential and as the sender address,
                    // and the template subject fills two argument positions. The SSL setting comes
                    // from the same configuration.
                    CLS_Email.SendEmailMessage(estuder.SmtpServer, estuder.SmtpPort, estuder.SmtpLogin, estuder.SmtpPass,
                              estuder.SmtpLogin, emailInfo.Subject, destinatarios, emailInfo.Subject, emailInfo.Body, false,
                              true, null, estuder.SmtpSSL);

                    // This is reached only if sending returned without an exception.
                    InsertarCorreosErroresyExistosos(row, true, "Correo Enviado");
                }

            }
            catch (Exception ex)
            {

                // Any failure in template lookup, parsing, table building or sending ends up here.
                // The row is marked unsent with a generic message, replacing any earlier text in
                // TipoError.
                InsertarCorreosErroresyExistosos(row, false, "Error al enviar correo");

                // The rethrown exception keeps only the original message, prefixed with
                // "EnviarCorreo: ". The original exception type and stack trace do not reach the
                // caller.
                throw new Exception(string.Format("EnviarCorreo: {0}", ex.Message));

            }
        }

        /// <summary>
        /// Builds the HTML detail table for an email. It contains one header row plus one row for
        /// each record in ALLgridControl's DataTable whose NoDocumentoPago matches the given row.
        /// DataTable.Select works on the table itself, so rows hidden by a grid filter are still
        /// included. Any failure is rethrown with the prefix "CrearTablaDetalle: ".
        /// </summary>
        private string crearTablaDetalle(DataRow complemento)
        {
            try
            {

                StringBuilder sb = new StringBuilder();
                Boolean encabezado = true;
                // A DataSource that is not a DataTable throws here, and a null one fails on the
                // Select call; both are wrapped by the catch below.
                DataTable datos = (DataTable)ALLgridControl.DataSource;
                // Single quotes are doubled so the value stays a valid string literal in the
                // filter expression. For example, O'Neil becomes 'O''Neil'. If no rows match, the
                // table has only its header.
                DataRow[] rowsVisibles = datos.Select(string.Format("NoDocumentoPago='{0}'", complemento["NoDocumentoPago"].ToString().Replace("'", "''")));

                // encabezado is always true at this point, so the header row is written exactly
                // once per table.
                if (encabezado == true)
                {
                    sb.AppendFormat("<CENTER><TABLE BORDER='0' WIDTH=1568><tr bgcolor='#6699FF'>{0}", Environment.NewLine);
                    sb.AppendFormat("<TD WIDTH=148>Empresa</TD>{0}", Environment.NewLine);
                    sb.AppendFormat("<TD WIDTH=115>Fecha Factura</TD>{0}", Environment.NewLine);
                    sb.AppendFormat("<TD WIDTH=67>Moneda</TD>{0}", Environment.NewLine);
                    sb.AppendFormat("<TD WIDTH=132>Importe Factura</TD>{0}", Environment.NewLine);
                    sb.AppendFormat("<TD WIDTH=162>Documento Pago</TD>{0}", Environment.NewLine);
                    sb.AppendFormat("<TD WIDTH=162>Serie Pago</TD>{0}", Environment.NewLine);
                    sb.AppendFormat("<TD WIDTH=162>Folio Pago</TD>{0}", Environment.NewLine);
                    sb.AppendFormat("<TD WIDTH=120>Fecha de Pago</TD>{0}", Environment.NewLine);
                    sb.AppendFormat("<TD WIDTH=109>Importe Pagado</TD>{0}", Environment.NewLine);
                    sb.AppendFormat("<TD WIDTH=457>UUIDPAGO</TD>{0}", Environment.NewLine);
                    sb.AppendFormat("<TD WIDTH=457>UUIDFactura</TD>{0}", Environment.NewLine);
                    sb.AppendFormat("</tr>{0}", Environment.NewLine);
                    encabezado = false;
                }

                foreach (DataRow row in rowsVisibles)
                {
                    // Both dates are parsed from their string form with the current culture. A
                    // DBNull value becomes an empty string and throws, which fails the whole table
                    // and therefore the email.
                    DateTime ff = Convert.ToDateTime(row["FechaFacturacion"].ToString());

                    DateTime fp = Convert.ToDateTime(row["FechaPago"].ToString());

                    // Only the header lines and each row opening end with a line break; the cells
                    // and closing tags are appended back to back.
                    sb.AppendFormat("<TR>{0}", Environment.NewLine);
                    sb.AppendFormat("<TD>{0}</TD>", row["RazonSocial"].ToString());
                    sb.AppendFormat("<TD>{0}</TD>", ff.ToString("dd/MM/yyyy"));
                    sb.AppendFormat("<TD>{0}</TD>", row["Moneda"].ToString());
                    // C2 formats with the current culture's currency symbol and separators. For
                    // example, 1500 becomes "$1,500.00" under en-US.
                    sb.AppendFormat("<TD>{0}</TD>", Convert.ToDouble(row["ImporteFactura"].ToString()).ToString("C2"));
                    sb.AppendFormat("<TD>{0}</TD>", row["NoDocumentoPago"].ToString());
                    sb.AppendFormat("<TD>{0}</TD>", row["SeriePago"].ToString());
                    sb.AppendFormat("<TD>{0}</TD>", row["FolioPago"].ToString());
                    sb.AppendFormat("<TD>{0}</TD>", fp.ToString("dd/MM/yyyy"));
                    sb.AppendFormat("<TD>{0}</TD>", Convert.ToDouble(row["ImportePagado"].ToString()).ToString("C2"));
                    sb.AppendFormat("<TD>{0}</TD>", row["UUIDPago"].ToString());
                    sb.AppendFormat("<TD>{0}</TD>", row["UUIDFactura"].ToString());
                    sb.AppendFormat("</TR>", Environment.NewLine);
                }

                // The table is closed even when no rows matched, so the result is always a
                // complete HTML fragment.
                sb.AppendFormat("</TABLE></CENTER>{0}", Environment.NewLine);

                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("CrearTablaDetalle: {0}", ex.Message));
            }

        }

        /// <summary>
        /// Writes the send result into the row's CorreoEnviado and TipoError columns; the row must
        /// have both, or the indexer throws. Because the row is part of a bound table, the grid
        /// shows the new values.
        /// </summary>
        private void InsertarCorreosErroresyExistosos(DataRow row, Boolean enviado, String msj)
        {
            row["CorreoEnviado"] = enviado;
            row["TipoError"] = msj;
        }

        /// <summary>
        /// Back and fore colors are set to the same value, so the cell text blends into the
        /// background and the cell shows only as a solid colored block.
        /// </summary>
        private void ValidarStatusColores(RowCellStyleEventArgs e, Color ColorSatus)
        {
            e.Appearance.BackColor = ColorSatus;
            e.Appearance.ForeColor = ColorSatus;
        }

        /// <summary>
        /// The first ForeColor assignment is replaced by the second, so the net effect is a colored
        /// background with black text that stays readable.
        /// </summary>
        private void MarcarErrores(RowCellStyleEventArgs e, Color ColorSatus)
        {
            e.Appearance.BackColor = ColorSatus;
            e.Appearance.ForeColor = ColorSatus;
            e.Appearance.ForeColor = Color.Black;
        }

        /// <summary>
        /// Prepares the view's print and layout options, exports the grid control to the file type
        /// named by the extension of FileName, then tries to open the result. Errors are shown in
        /// message boxes and not thrown, and a completion message follows in every case. AutoSize
        /// sets whether printed columns are stretched to the page width.
        /// </summary>
        private void ExportToExceltoPdf(string FileName, DevExpress.XtraGrid.Views.Grid.GridView DataView, GridControl GridC,
            Boolean AutoSize)
        {
            // FileInfo.Extension includes the leading dot and keeps the original case. The switch
            // below compares it case-sensitively, so ".XLSX" or ".csv" matches no case and nothing
            // is exported.
            string pathextension = new FileInfo(FileName).Extension;

            DataView.OptionsPrint.PrintFooter = false;
            DataView.OptionsPrint.UsePrintStyles = false;
            DataView.OptionsPrint.PrintDetails = true;
            DataView.OptionsPrint.PrintPreview = true;
            DataView.OptionsPrint.AutoWidth = AutoSize;
            DataView.OptionsPrint.ExpandAllDetails = true;
            DataView.OptionsPrint.ExpandAllGroups = true;
            // These options change the passed-in view itself and remain in effect after the
            // export, not only for this file.
            DataView.OptionsBehavior.AutoPopulateColumns = true;
            DataView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            // Columns are sized to their content before export, so the exported column widths
            // follow the current data.
            DataView.BestFitColumns();
            // The text export mode given to the constructor is overwritten two lines later with
            // Value, so raw cell values are exported instead of display text. These options are
            // used only for the .xlsx case.
            DevExpress.XtraPrinting.XlsxExportOptions options = new DevExpress.XtraPrinting.XlsxExportOptions(DevExpress.XtraPrinting.TextExportMode.Text);
            options.ExportMode = DevExpress.XtraPrinting.XlsxExportMode.SingleFile;
            options.TextExportMode = DevExpress.XtraPrinting.TextExportMode.Value;

            switch (pathextension)
            {
                case ".xls":
                    GridC.ExportToXls(FileName);
                    break;
                case ".xlsx":
                    GridC.ExportToXlsx(FileName, options);
                    break;
                case ".pdf":
                    GridC.ExportToPdf(FileName);
                    break;
            }
            // The check only looks at whether a file exists at the path. If the export wrote
            // nothing but an older file is already there, that older file is opened.
            if (File.Exists(FileName))
            {
                try
                {
                    // Process.Start opens the file with the application registered for its
                    // extension. Any failure, such as no associated program, is reported in a
                    // message box instead of being thrown.
                    System.Diagnostics.Process.Start(FileName);
                }
                catch
                {
                    String msg = "El archivo no se pudo abrir." + Environment.NewLine + Environment.NewLine + "Path: " + FileName;
                    MessageBox.Show(msg, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                String msg = "El archivo no se pudo guardar." + Environment.NewLine + Environment.NewLine + "Path: " + FileName;
                MessageBox.Show(msg, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // This message appears after every call, including after the "could not save" or
            // "could not open" errors above.
            MessageBox.Show("Exportación Terminada", "Exportación", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

    }
}
