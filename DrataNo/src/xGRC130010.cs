/*
 * Takes a pasted list of invoice UUIDs, stores them in a dedicated book table, and opens a
 * read-only subset that joins them against invoice and payment data. Pressing Aceptar runs one
 * pipeline. It splits the text, creates the book on first use, empties its header table and
 * inserts one row per line. It then gets or creates two report-backed subsets, attaches action
 * buttons to them, and displays the invoice subset. Reports, subsets and buttons are only built
 * when their lookup finds nothing, so repeated runs reuse what earlier runs stored, while the UUID
 * table is rewritten on every run. Each event handler clears the inherited bEnableEvents flag
 * while it runs and restores it in finally, so a handler fired during another one does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using static LORVAVEX.PROCNASA.GLOBAL;

namespace DrataNo.Forms
{
    /// <summary>
    /// Dialog built on the inherited ribbon form; the constructor's InitializeComponent call
    /// creates every field below and wires the Load, Activated and FormClosing handlers.
    /// </summary>
    public class xGRC130010 : LORVAVEX.MINETRA.WinForms.eBookGeneralRibbonForm
    {
        private System.ComponentModel.IContainer components;
        internal DevExpress.XtraBars.Ribbon.RibbonPage RibbonPage1;
        private DevExpress.XtraBars.BarButtonItem SeleccionarSINFbarButtonItem;
        private DevExpress.Utils.ImageCollection Largeimage;
        private DevExpress.XtraEditors.LabelControl OrigenlabelControl;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private DevExpress.XtraBars.BarButtonItem BuscarbarButtonItem;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        private DevExpress.XtraEditors.PanelControl InstruccionespanelControl;
        private DevExpress.XtraEditors.LabelControl InstructionslabelControl;
        private DevExpress.XtraEditors.PanelControl BotonespanelControl;
        private DevExpress.XtraEditors.SimpleButton CancelsimpleButton;
        private DevExpress.XtraEditors.SimpleButton AceptarsimpleButton;
        private DevExpress.XtraLayout.LayoutControl PrincipalayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        /// <summary>
        /// Free-text input read by AceptarsimpleButton_Click; each non-empty line becomes one UUID
        /// row, kept exactly as typed apart from its line break.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit UUIDsmemoEdit;
        private DevExpress.XtraLayout.LayoutControlItem UUIDslayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;

        public xGRC130010()
        {
            InitializeComponent();
        }
        #region "Código del Formulario"
        /// <summary>
        /// Runs the guarded block only on the first activation: bStart is cleared on entry and
        /// again in finally, so later Activated events skip it. The try body is empty, so this
        /// handler only resets the two flags.
        /// </summary>
        private void xANC110010_Activated(object sender, EventArgs e)
        {
            if (this.bStart == true)
            {
                bStart = false;
                if (this.bEnableEvents == true)
                {
                    bEnableEvents = false;
                    try
                    {
                    }
                    finally
                    {
                        this.bStart = false;
                        this.bEnableEvents = true;
                    }
                }
            }
        }
        /// <summary>
        /// Shows the form's Name in the inherited status item. Any exception is reported with its
        /// stack trace rather than propagated, and finally clears the program message. If another
        /// guarded handler is running, Load returns at once and the caption stays unset.
        /// </summary>
        private void xANC110512_Load(object sender, EventArgs e)
        {
            if (this.bEnableEvents == true)
            {
                bEnableEvents = false;
                try
                {
                    FormNameBarStaticItem.Caption = this.Name;
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    this.bEnableEvents = true;
                    this.SetProgramMessage("");
                }
            }
            else
                return;
        }
        /// <summary>
        /// Resets the cursor and the program message so a WaitCursor left by an interrupted action
        /// does not remain; it never cancels the close. While another guarded handler is running,
        /// nothing is reset.
        /// </summary>
        private void xANC110512_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.bEnableEvents == true)
            {
                bEnableEvents = false;
                try
                {
                }
                finally
                {
                    this.bEnableEvents = true;
                    this.Cursor = Cursors.Default;
                    this.SetProgramMessage("");
                }
            }
        }
        /// <summary>
        /// All the work sits in one try, so the first failure skips every later step and shows a
        /// message box prefixed with the handler name. Steps already done, such as the truncate,
        /// are not undone. The button's DialogResult is OK, so a form shown modally closes after
        /// this handler returns.
        /// </summary>
        private void AceptarsimpleButton_Click(object sender, EventArgs e)
        {
            if (this.bEnableEvents == true)
            {
                this.bEnableEvents = false;
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // Stays null when the box is empty or only whitespace, which makes the whole
                    // pipeline skip.
                    string[] UUIDs = null;

                    // Trim is used only for this emptiness test. The split works on the untrimmed
                    // text, and RemoveEmptyEntries drops only zero-length pieces, so a line of
                    // spaces survives as a UUID of spaces. Example: "A\r\n\r\nB\nA" yields A, B,
                    // A, which is three rows.
                    if(!string.IsNullOrEmpty(UUIDsmemoEdit.Text.Trim()))
                    {
                        // "\r\n" and a bare "\n" (Mono's line break) count as line breaks. Empty
                        // lines are dropped, but duplicate identifiers are not removed and each
                        // one is inserted.
                        UUIDs = UUIDsmemoEdit.Text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    }

                    // With no usable text the handler ends silently: no book, no subset and no
                    // message.
                    if (UUIDs!=null && UUIDs.Length>0)
                    {
                        #region "Builder"
                        
                        // Both report methods look up this same book name to put its header table
                        // in place of @UUIDS, so renaming it here alone breaks both reports.
                        string BookName = "UUIDsParaDetalle";
                        string BookVersion = "1.0.0.0";
                        
                        var book = new LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer.CLS_Book();
                        LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.CLS_BookInfo bookInfo = null;

                        // First run only: the book is defined with a single mandatory key field
                        // named UUID, which is the column each inserted row sets below.
                        if (!book.ChkifBookExists(BookName))
                        {
                            bookInfo = new LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.CLS_BookInfo()
                            {
                                IsForModule = true,
                                Description = "Tabla que almacena UUIDs temporales para la busqueda avanzada",
                                Name = BookName,
                                HeaderTableName = BookName
                            };

                            LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_Template cfgBook = new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_Template();

                            cfgBook.Description = bookInfo.Name;

                            cfgBook.Fields = new LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer.CLS_Template_Field_Collection();
                            cfgBook.Fields.Add(new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_Template_Fields { Coord_X = 5, Coord_Y = 5, Description = "UUID", FieldName = "UUID", FieldType = "CLAVE", isMandatory = true, SectionType = 'E' });

                            cfgBook.Version = BookVersion;

                            // The book is registered under the fixed program name with a
                            // description, bookInfo for the table names, and the one-field
                            // template.
                            book.CreateBook(new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_BookStructure("AuditaNet", bookInfo, "Book con los UUIDs que se utilizarán para la busqueda avanzada", cfgBook));
                        }

                        // The book is reloaded even right after CreateBook, so bookInfo carries
                        // the stored HeaderTableName used by the truncate. A null result aborts
                        // the pipeline with a message naming the book.
                        bookInfo = book.GetBook(BookName);

                        if (bookInfo == null)
                        {
                            throw new Exception(string.Format("No fue posible encontrar el book [{0}]", BookName));
                        }

                        // The table is emptied before inserting so it holds only the current list;
                        // without this, UUIDs from earlier runs would keep appearing in both
                        // reports.
                        var query = string.Format("truncate table {0}", bookInfo.HeaderTableName);

                        LORVAVEX.PROCNASA.DataAccess.SqlHelper.ExecuteNonQuery(query, LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString);

                        // The dataset is created after the truncate. Each UUID becomes a new row
                        // in HeaderTable, and the single Update call writes them together.
                        var bookDataset = new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_BookDataset(BookName, "");

                        if (bookDataset != null && bookDataset.HeaderTable != null)
                        {
                            foreach (string uuid in UUIDs)
                            {                                
                                var row = bookDataset.HeaderTable.NewRow();

                                row["UUID"] = uuid;

                                bookDataset.HeaderTable.Rows.Add(row);
                            }

                            // Nothing reaches the table before this call, so a failure while
                            // building rows leaves the table empty from the truncate.
                            bookDataset.Update();
                        }
                        else
                        {
                            // A dataset without a header table aborts before any subset or button
                            // work.
                            throw new Exception(string.Format("No fue posible cargar el book [{0}]", BookName));
                        }
                        #endregion

                        #region "Subsets"
                        // Both subsets must exist before the button calls, because each button is
                        // keyed by its subset's Id. Creating a subset here also creates or
                        // refreshes its report.
                        var SubsetFacturaDetalle = GetOrCreateDefaultSubsetFacturaDetalle();

                        addButtontoSubsetVerXML(SubsetFacturaDetalle.Id);
                        // The column name is written into the button's command line, so it must
                        // match a column the invoice-detail report returns; the payment subset
                        // passes its own column below.
                        addButtontoSubsetVerPDF(SubsetFacturaDetalle.Id, "UUIDSAT");
                        addButtontoSubsetDescargarXML(SubsetFacturaDetalle.Id, "UUIDSAT");
                        addButtontoSubsetDescargarPDF(SubsetFacturaDetalle.Id, "UUIDSAT");

                        var SubsetPagosFacturas = GetOrCreateDefaultSubsetPagosFacturas();

                        addButtontoSubsetVerXML(SubsetPagosFacturas.Id);
                        addButtontoSubsetVerPDF(SubsetPagosFacturas.Id, "UUIDDELPAGO");
                        addButtontoSubsetDescargarXML(SubsetPagosFacturas.Id, "UUIDDELPAGO");
                        addButtontoSubsetDescargarPDF(SubsetPagosFacturas.Id, "UUIDDELPAGO");

                        // Linking runs only after both subsets exist, because the button stores
                        // the payment subset's Id as its target.
                        addButtontoSubsetComplementosPagos(SubsetFacturaDetalle.Id, SubsetPagosFacturas.Id);

                        var subset = new LORVAVEX.MINETRA.WinForms.eBOOK.CLS_Subset();

                        // Only the invoice subset is opened; the payment subset is reached through
                        // the linking button.
                        subset.PerformSubSet(SubsetFacturaDetalle.Id, 0, false);
                        #endregion


                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("AceptarsimpleButton_Click: {0}", ex.Message));
                }
                finally
                {
                    // Restored whether the pipeline succeeded or failed, so the form never stays
                    // busy or deaf to events.
                    this.Cursor = Cursors.Default;
                    this.bEnableEvents = true;
                }
            }
            else
                return;
        }
        /// <summary>
        /// Closes without touching the book or the subsets; the button's DialogResult is Cancel.
        /// </summary>
        private void CancelsimpleButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region "Metodos & Funciones"
        /// <summary>
        /// Returns the Id of the report behind the invoice subset. An existing report is reused,
        /// but its name, description, type and SQL are overwritten in the object on every call
        /// before the optional save. The result is 0 when nothing is saved and the object carries
        /// no positive Id.
        /// </summary>
        public int GetOrCreateReportFacturaDetalle()
        {
            var book = new LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer.CLS_Book();
            // If any book is not found, the HeaderTableName reads below throw
            // NullReferenceException, which ends in the caller's message box.
            var bookComprobantes = book.GetBook("gComprobanteSATENC");
            var bookPagos = book.GetBook("ComplementosPagosDoctoRelacionadoSAT");
            var bookUUIDs = book.GetBook("UUIDsParaDetalle");
            var bookImpuestos = book.GetBook("Aud_ImpuestosRetenciones");
            int reportId = 0;

            LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL repobj = new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL();
            string reportName = "FacturasDetalles";
            LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.CLS_ReportInfo reportobj = repobj.GetReport(reportName);

            if (reportobj == null || reportobj.Id <= 0)
            {
                reportobj = new LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.CLS_ReportInfo();
            }

            reportobj.Name = reportName;
            reportobj.Description = "Reporte que obtiene el detalle de la factura.";
            reportobj.ReportType = LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.CLS_ReportInfo.eReportType.Query;
            reportobj.SQLStatement = DrataNo.Properties.Resources.FacturasDetalles;

            // Replace changes every occurrence, so each placeholder in the resource SQL becomes a
            // real table name; for example @UUIDS becomes the UUID book's header table. No
            // placeholder may be a prefix of another; @DR and @DET first differ at their second
            // letter.
            reportobj.SQLStatement = reportobj.SQLStatement.Replace("@UUIDS", bookUUIDs.HeaderTableName);
            reportobj.SQLStatement = reportobj.SQLStatement.Replace("@ENC", bookComprobantes.HeaderTableName);
            reportobj.SQLStatement = reportobj.SQLStatement.Replace("@DET", bookComprobantes.DetailTableName);
            reportobj.SQLStatement = reportobj.SQLStatement.Replace("@DR", bookPagos.HeaderTableName);
            reportobj.SQLStatement = reportobj.SQLStatement.Replace("@AI", bookImpuestos.HeaderTableName);
            

            // The object is saved only when this flag allows it. Save's return becomes the result
            // unless reportobj.Id is positive afterwards, in which case that Id wins.
            if (reportobj.ActualizarPorChk)
            {
                reportId = repobj.Save(reportobj, null);
            }

            if (reportobj.Id > 0)
            {
                reportId = reportobj.Id;
            }

            return reportId;
        }
        /// <summary>
        /// Same get-and-overwrite steps as the invoice report, here for the payment report, with
        /// three substituted tables and the same null and zero-Id outcomes.
        /// </summary>
        public int GetOrCreateReportPagosFacturas()
        {
            var book = new LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer.CLS_Book();
            var bookPagos = book.GetBook("ComplementosPagosPagoSAT");
            var bookDoctoRelacionado = book.GetBook("ComplementosPagosDoctoRelacionadoSAT");
            var bookUUIDs = book.GetBook("UUIDsParaDetalle");
            int reportId = 0;

            LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL repobj = new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL();
            string reportName = "PagosFacturas";
            LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.CLS_ReportInfo reportobj = repobj.GetReport(reportName);

            if (reportobj == null || reportobj.Id <= 0)
            {
                reportobj = new LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.CLS_ReportInfo();
            }

            reportobj.Name = reportName;
            reportobj.Description = "Reporte que obtiene los pagos de las facturas especificadas.";
            reportobj.ReportType = LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.CLS_ReportInfo.eReportType.Query;
            reportobj.SQLStatement = DrataNo.Properties.Resources.PagosFacturas;

            // Placeholders here are @UUIDS, @PP and @DR; as above, a missing book throws before
            // the report is saved.
            reportobj.SQLStatement = reportobj.SQLStatement.Replace("@UUIDS", bookUUIDs.HeaderTableName);
            reportobj.SQLStatement = reportobj.SQLStatement.Replace("@PP", bookPagos.HeaderTableName);
            reportobj.SQLStatement = reportobj.SQLStatement.Replace("@DR", bookDoctoRelacionado.HeaderTableName);
            

            if (reportobj.ActualizarPorChk)
            {
                reportId = repobj.Save(reportobj, null);
            }

            if (reportobj.Id > 0)
            {
                reportId = reportobj.Id;
            }

            return reportId;

        }

        /// <summary>
        /// Finds the subset by its code and creates it only when the lookup returns null. A new
        /// subset is read-only and shows the Excel and preview buttons. An existing subset is
        /// returned as stored, so its report method is not called again. A new subset gets SourceId
        /// 0 when the report method returns 0.
        /// </summary>
        public LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_SubsetInfo GetOrCreateDefaultSubsetFacturaDetalle()
        {
            LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet subsetbal = new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet();
            LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_SubsetInfo subCfg = subsetbal.GetSubSetConfiguration("FacturasDetalles");

            if (subCfg == null)
            {
                subCfg = new LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_SubsetInfo();
                subCfg.AllowDelete = false;
                subCfg.AllowEdit = false;
                subCfg.AllowNew = false;
                subCfg.Code = "FacturasDetalles";
                subCfg.Title = "FACTURAS CON DETALLES";
                subCfg.SourceType = LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_SubsetInfo.eSubSetSourceType.Report;
                subCfg.SourceId = GetOrCreateReportFacturaDetalle();
                subCfg.DisplayEmailButton = false;
                subCfg.DisplayExcelButton = true;
                subCfg.DisplayPreviewButton = true;

                subCfg.Id = subsetbal.Save(subCfg);
            }

            return subCfg;
        }
        /// <summary>
        /// Same get-or-create steps for the payment subset, which has its own code, title and
        /// report.
        /// </summary>
        public LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_SubsetInfo GetOrCreateDefaultSubsetPagosFacturas()
        {
            LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet subsetbal = new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet();
            LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_SubsetInfo subCfg = subsetbal.GetSubSetConfiguration("PagosFacturas");

            if (subCfg == null)
            {
                subCfg = new LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_SubsetInfo();
                subCfg.AllowDelete = false;
                subCfg.AllowEdit = false;
                subCfg.AllowNew = false;
                subCfg.Code = "PagosFacturas";

                subCfg.Title = "Pagos de las Facturas";
                subCfg.SourceType = LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_SubsetInfo.eSubSetSourceType.Report;
                subCfg.SourceId = GetOrCreateReportPagosFacturas();
                subCfg.DisplayEmailButton = false;
                subCfg.DisplayExcelButton = true;
                subCfg.DisplayPreviewButton = true;

                subCfg.Id = subsetbal.Save(subCfg);
            }

            return subCfg;
        }

        /// <summary>
        /// Adds the view-XML button to a subset once. A subsetId of zero or less does nothing. Its
        /// command line is fixed and takes no UUID column, unlike the other three executable
        /// buttons.
        /// </summary>
        public bool addButtontoSubsetVerXML(int subsetId)
        {
            string IconPath = "";
            int buttonId = 0;

            if (subsetId > 0)
            {
                LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_Button clsButtonBAL = new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_Button();
                LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo ButtonInfoObj = new LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo()
                {
                    IdConfiguracion = subsetId,
                    ProgramName = "Minetra",
                    ProgramSectionName = "Subconjunto",
                    Prompt = "Ver XML"
                };

                // FindBy matches on subset Id, program, section and prompt, so changing the prompt
                // text adds a second button to subsets that already have the old one.
                List<LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo> buttons = clsButtonBAL.FindBy(ButtonInfoObj);

                // A null or empty result means there is no button yet. Existing buttons are left
                // untouched, so changes to the values below affect only subsets that do not have
                // this button yet.
                if (buttons == null || buttons.Count <= 0)
                {
                    ButtonInfoObj.MinetraOptionType = LORVAVEX.MINETRA.CoreFoundation.Estuder.EntityObjects.CLS_OptionTypeInfo.eMinetraElement.Exe;
                    ButtonInfoObj.Description = "Mediante esta opción usted Visualizar el XML";
                    ButtonInfoObj.ExeFullPath = "AuditaNet.exe";
                    ButtonInfoObj.ExeParameters = "&USR &PASS VERXMLPAGOS &ID";
                    ButtonInfoObj.OptionTypeId = "0";
                    ButtonInfoObj.Order = 1;
                    ButtonInfoObj.ProcessType = LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo.eType.Ejecutable;
                    ButtonInfoObj.MinetraParameters = "";
                    ButtonInfoObj.Enabled = true;

                    //Aqui carga los iconos de los botones de exe externo
                    IconPath = GetResourceIcon_Path("BtnVerXML");

                    if (!string.IsNullOrEmpty(IconPath) && File.Exists(IconPath))
                    {
                        ButtonInfoObj.IconPath = IconPath;
                        buttonId = clsButtonBAL.Save(ButtonInfoObj);
                        clsButtonBAL.UploadIconImageFile(buttonId, IconPath, LORVAVEX.PROCNASA.GLOBAL.gUsuario.Iniciales);
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Same steps with Order 2. The command line embeds the column name; for example "UUIDSAT"
        /// gives "&amp;USR &amp;PASS VERFACTURA &amp;UUIDSAT 1".
        /// </summary>
        public bool addButtontoSubsetVerPDF(int subsetId, string NombreColumnaUUID)
        {
            string IconPath = "";
            int buttonId = 0;

            if (subsetId > 0)
            {
                LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_Button clsButtonBAL = new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_Button();
                LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo ButtonInfoObj = new LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo()
                {
                    IdConfiguracion = subsetId,
                    ProgramName = "Minetra",
                    ProgramSectionName = "Subconjunto",
                    Prompt = "Ver PDF"
                };

                List<LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo> buttons = clsButtonBAL.FindBy(ButtonInfoObj);
                
                if(buttons == null || buttons.Count <= 0)
                {
                    ButtonInfoObj.MinetraOptionType = LORVAVEX.MINETRA.CoreFoundation.Estuder.EntityObjects.CLS_OptionTypeInfo.eMinetraElement.Exe;
                    ButtonInfoObj.Description = "Mediante esta opción usted Visualizar el PDF";
                    ButtonInfoObj.ExeFullPath = "AuditaNet.exe";
                    ButtonInfoObj.ExeParameters = "&USR &PASS VERFACTURA &" + NombreColumnaUUID + " 1";
                    ButtonInfoObj.OptionTypeId = "0";
                    ButtonInfoObj.Order = 2;
                    ButtonInfoObj.ProcessType = LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo.eType.Ejecutable;
                    ButtonInfoObj.MinetraParameters = "";
                    ButtonInfoObj.Enabled = true;

                    //Aqui carga los iconos de los botones de exe externo
                    IconPath = GetResourceIcon_Path("BtnVerPDF");

                    if (!string.IsNullOrEmpty(IconPath) && File.Exists(IconPath))
                    {
                        ButtonInfoObj.IconPath = IconPath;
                        buttonId = clsButtonBAL.Save(ButtonInfoObj);
                        clsButtonBAL.UploadIconImageFile(buttonId, IconPath, LORVAVEX.PROCNASA.GLOBAL.gUsuario.Iniciales);
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Order 3, with a command line built from the column name; it reuses the BtnVerXML icon,
        /// so if it runs in the same second as the view-XML call, both write the same file name.
        /// </summary>
        public bool addButtontoSubsetDescargarXML(int subsetId, string NombreColumnaUUID)
        {
            string IconPath = "";
            int buttonId = 0;

            if (subsetId > 0)
            {
                LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_Button clsButtonBAL = new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_Button();
                LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo ButtonInfoObj = new LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo()
                {
                    IdConfiguracion = subsetId,
                    ProgramName = "Minetra",
                    ProgramSectionName = "Subconjunto",
                    Prompt = "Descargar XML"
                };

                List<LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo> buttons = clsButtonBAL.FindBy(ButtonInfoObj);

                if(buttons == null || buttons.Count <= 0)
                {
                    ButtonInfoObj.MinetraOptionType = LORVAVEX.MINETRA.CoreFoundation.Estuder.EntityObjects.CLS_OptionTypeInfo.eMinetraElement.Exe;
                    ButtonInfoObj.Description = "Mediante esta opción usted descargar el XML";
                    ButtonInfoObj.ExeFullPath = "AuditaNet.exe";
                    ButtonInfoObj.ExeParameters = "&USR &PASS EXPORTARXMLPAGOS &" + NombreColumnaUUID;
                    ButtonInfoObj.OptionTypeId = "0";
                    ButtonInfoObj.Order = 3;
                    ButtonInfoObj.ProcessType = LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo.eType.Ejecutable;
                    ButtonInfoObj.MinetraParameters = "";
                    ButtonInfoObj.Enabled = true;

                    //Aqui carga los iconos de los botones de exe externo
                    IconPath = GetResourceIcon_Path("BtnVerXML");

                    if (!string.IsNullOrEmpty(IconPath) && File.Exists(IconPath))
                    {
                        ButtonInfoObj.IconPath = IconPath;
                        buttonId = clsButtonBAL.Save(ButtonInfoObj);
                        clsButtonBAL.UploadIconImageFile(buttonId, IconPath, LORVAVEX.PROCNASA.GLOBAL.gUsuario.Iniciales);
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Order 4, with the PDF export command and the column name. It reuses the BtnVerPDF icon
        /// and follows the same save-only-if-icon-exists rule.
        /// </summary>
        public bool addButtontoSubsetDescargarPDF(int subsetId, string NombreColumnaUUID)
        {
            string IconPath = "";
            int buttonId = 0;

            if (subsetId > 0)
            {
                LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_Button clsButtonBAL = new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_Button();
                LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo ButtonInfoObj = new LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo()
                {
                    IdConfiguracion = subsetId,
                    ProgramName = "Minetra",
                    ProgramSectionName = "Subconjunto",
                    Prompt = "Descargar PDF"
                };

                List<LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo> buttons = clsButtonBAL.FindBy(ButtonInfoObj);

                if(buttons == null || buttons.Count <= 0)
                {
                    ButtonInfoObj.MinetraOptionType = LORVAVEX.MINETRA.CoreFoundation.Estuder.EntityObjects.CLS_OptionTypeInfo.eMinetraElement.Exe;
                    ButtonInfoObj.Description = "Mediante esta opción usted descargar el PDF";
                    ButtonInfoObj.ExeFullPath = "AuditaNet.exe";
                    ButtonInfoObj.ExeParameters = "&USR &PASS EXPORTARPDFPAGOS &" + NombreColumnaUUID;
                    ButtonInfoObj.OptionTypeId = "0";
                    ButtonInfoObj.Order = 4;
                    ButtonInfoObj.ProcessType = LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo.eType.Ejecutable;
                    ButtonInfoObj.MinetraParameters = "";
                    ButtonInfoObj.Enabled = true;

                    //Aqui carga los iconos de los botones de exe externo
                    IconPath = GetResourceIcon_Path("BtnVerPDF");

                    if (!string.IsNullOrEmpty(IconPath) && File.Exists(IconPath))
                    {
                        ButtonInfoObj.IconPath = IconPath;
                        buttonId = clsButtonBAL.Save(ButtonInfoObj);
                        clsButtonBAL.UploadIconImageFile(buttonId, IconPath, LORVAVEX.PROCNASA.GLOBAL.gUsuario.Iniciales);
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Adds to the invoice subset a button of Subconjunto type instead of an executable. Only
        /// FacturasSubsetId is checked, so a ComplementosSubsetId of 0 would be stored as the
        /// target "0".
        /// </summary>
        public bool addButtontoSubsetComplementosPagos(int FacturasSubsetId, int ComplementosSubsetId)
        {
            string IconPath = "";
            int buttonId = 0;

            if (FacturasSubsetId > 0)
            {
                LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_Button clsButtonBAL = new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_Button();
                LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo ButtonInfoObj = new LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo()
                {
                    IdConfiguracion = FacturasSubsetId,
                    ProgramName = "Minetra",
                    ProgramSectionName = "Subconjunto",
                    Prompt = "Complementos de Pagos"
                };

                List<LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo> buttons = clsButtonBAL.FindBy(ButtonInfoObj);

                if(buttons == null || buttons.Count <= 0)
                {
                    ButtonInfoObj.MinetraOptionType = LORVAVEX.MINETRA.CoreFoundation.Estuder.EntityObjects.CLS_OptionTypeInfo.eMinetraElement.Subconjunto;
                    ButtonInfoObj.Description = "Mediante esta opción podra ver los complementos de pagos de las facturas especificada";
                    ButtonInfoObj.ExeFullPath = "";
                    ButtonInfoObj.ExeParameters = "";
                    // The target subset is identified by its Id as text; for example, Id 12 is
                    // stored as "12".
                    ButtonInfoObj.OptionTypeId = ComplementosSubsetId.ToString();
                    ButtonInfoObj.Order = 5;
                    ButtonInfoObj.ProcessType = LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo.eType.Subconjunto;
                    ButtonInfoObj.MinetraParameters = "";
                    ButtonInfoObj.Enabled = true;

                    //Aqui carga el icono del boton
                    IconPath = GetResourceIcon_Path("BtnComplementos");

                    if (!string.IsNullOrEmpty(IconPath) && File.Exists(IconPath))
                    {
                        ButtonInfoObj.IconPath = IconPath;
                        buttonId = clsButtonBAL.Save(ButtonInfoObj);
                        clsButtonBAL.UploadIconImageFile(buttonId, IconPath, LORVAVEX.PROCNASA.GLOBAL.gUsuario.Iniciales);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Writes an embedded image to a timestamped PNG in a CXCTmp folder beside the executable
        /// and returns its path. The name changes once per second, for example BtnVerPDF_ followed
        /// by the fourteen digits of the current date and time. Two calls for the same key within
        /// one second therefore reuse one file name.
        /// </summary>
        private string GetResourceIcon_Path(string btn)
        {
            try
            {

                var app_root_dir = Path.Combine(System.Windows.Forms.Application.StartupPath, "CXCTmp");

                string filename = string.Format("{0}_{1}.PNG", btn, DateTime.Now.ToString("yyyyMMddHHmmss"));

                string fullpath = Path.Combine(app_root_dir, filename);

                if (!Directory.Exists(app_root_dir))
                {
                    Directory.CreateDirectory(app_root_dir);
                }


                // An unknown key writes nothing but still returns the path, so the callers'
                // File.Exists check fails and they skip saving the button.
                switch (btn)
                {
                    case "BtnVerPDF":
                        DrataNo.Properties.Resources.Reports_icon.Save(fullpath);
                        break;
                    case "BtnVerXML":
                        DrataNo.Properties.Resources.XML_Data_2.Save(fullpath);
                        break;
                    case "BtnComplementos":
                        DrataNo.Properties.Resources.Tablita.Save(fullpath);
                        break;
                }

                return fullpath;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }
        #endregion

        /// <summary>
        /// Disposes the designer components placed in this.components, such as the image collection
        /// and the behavior manager, and then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the dialog: an instructions panel docked at the top, the Aceptar and Cancelar
        /// panel docked at the bottom, and the layout control filling the rest, where two empty
        /// space items frame the memo. The two simple buttons and the form's Load, Activated and
        /// FormClosing events get handlers here; the ribbon items get none.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xGRC130010));
            DevExpress.Utils.SuperToolTip cancelSuperToolTip = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem cancelTitleItem = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem cancelToolTipItem = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem cancelSeparatorItem = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem cancelFooterItem = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip uuidsSuperToolTip = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem uuidsTitleItem = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem uuidsToolTipItem = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem uuidsSeparatorItem = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem uuidsFooterItem = new DevExpress.Utils.ToolTipTitleItem();
            this.RibbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.BuscarbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.SeleccionarSINFbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.Largeimage = new DevExpress.Utils.ImageCollection(this.components);
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(LORVAVEX.MINETRA.WinForms.WaitForm1), true, true);
            this.OrigenlabelControl = new DevExpress.XtraEditors.LabelControl();
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            this.InstruccionespanelControl = new DevExpress.XtraEditors.PanelControl();
            this.InstructionslabelControl = new DevExpress.XtraEditors.LabelControl();
            this.BotonespanelControl = new DevExpress.XtraEditors.PanelControl();
            this.CancelsimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.AceptarsimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.PrincipalayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.UUIDsmemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.UUIDslayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).BeginInit();
            this.ClientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Largeimage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InstruccionespanelControl)).BeginInit();
            this.InstruccionespanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BotonespanelControl)).BeginInit();
            this.BotonespanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PrincipalayoutControl)).BeginInit();
            this.PrincipalayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UUIDsmemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UUIDslayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // RibbonControl
            // 
            this.RibbonControl.ExpandCollapseItem.Id = 0;
            this.RibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.SeleccionarSINFbarButtonItem,
            this.BuscarbarButtonItem});
            this.RibbonControl.LargeImages = this.Largeimage;
            this.RibbonControl.MaxItemId = 41;
            this.RibbonControl.Size = new System.Drawing.Size(637, 49);
            this.RibbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.PrincipalayoutControl);
            this.ClientPanel.Controls.Add(this.BotonespanelControl);
            this.ClientPanel.Controls.Add(this.InstruccionespanelControl);
            this.ClientPanel.Controls.Add(this.OrigenlabelControl);
            this.ClientPanel.Location = new System.Drawing.Point(0, 49);
            this.ClientPanel.Size = new System.Drawing.Size(637, 411);
            // 
            // GeneralSmallImageCollection
            // 
            this.GeneralSmallImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("GeneralSmallImageCollection.ImageStream")));
            this.GeneralSmallImageCollection.Images.SetKeyName(0, "exit_24_hot.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(1, "user_32.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(2, "win_32_hot.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(3, "Help.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(4, "1412975925_Revert.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(5, "filter.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(6, "toggle_collapse_alt.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(7, "toggle_expand_alt.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(8, "download.png");
            // 
            // RibbonPage1
            // 
            this.RibbonPage1.Name = "RibbonPage1";
            this.RibbonPage1.Text = "Opciones";
            // 
            // BuscarbarButtonItem
            // 
            this.BuscarbarButtonItem.Caption = "Buscar";
            this.BuscarbarButtonItem.Id = 39;
            this.BuscarbarButtonItem.ImageOptions.LargeImageIndex = 3;
            this.BuscarbarButtonItem.Name = "BuscarbarButtonItem";
            // 
            // SeleccionarSINFbarButtonItem
            // 
            this.SeleccionarSINFbarButtonItem.Caption = "Seleccionar";
            this.SeleccionarSINFbarButtonItem.Id = 9;
            this.SeleccionarSINFbarButtonItem.Name = "SeleccionarSINFbarButtonItem";
            // 
            // Largeimage
            // 
            this.Largeimage.ImageSize = new System.Drawing.Size(32, 32);
            this.Largeimage.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("Largeimage.ImageStream")));
            this.Largeimage.Images.SetKeyName(0, "xml.png");
            this.Largeimage.Images.SetKeyName(1, "document_print_preview.png");
            this.Largeimage.Images.SetKeyName(2, "excel.png");
            this.Largeimage.Images.SetKeyName(3, "search.png");
            this.Largeimage.Images.SetKeyName(4, "messages-icon.png");
            this.Largeimage.Images.SetKeyName(5, "cancel.png");
            this.Largeimage.Images.SetKeyName(6, "document_cancel.png");
            this.Largeimage.Images.SetKeyName(7, "Apps-file-manager-icon.png");
            this.Largeimage.Images.SetKeyName(8, "calendar_month.png");
            this.Largeimage.Images.SetKeyName(9, "report-icon.png");
            this.Largeimage.Images.SetKeyName(10, "desacumula.jpg");
            this.Largeimage.Images.SetKeyName(11, "Trabajadores.png");
            // 
            // OrigenlabelControl
            // 
            this.OrigenlabelControl.Location = new System.Drawing.Point(984, 10);
            this.OrigenlabelControl.Name = "OrigenlabelControl";
            this.OrigenlabelControl.Size = new System.Drawing.Size(0, 13);
            this.OrigenlabelControl.TabIndex = 19;
            // 
            // InstruccionespanelControl
            // 
            this.InstruccionespanelControl.Controls.Add(this.InstructionslabelControl);
            this.InstruccionespanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.InstruccionespanelControl.Location = new System.Drawing.Point(0, 0);
            this.InstruccionespanelControl.Name = "InstruccionespanelControl";
            this.InstruccionespanelControl.Size = new System.Drawing.Size(637, 85);
            this.InstruccionespanelControl.TabIndex = 20;
            // 
            // InstructionslabelControl
            // 
            this.InstructionslabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InstructionslabelControl.Appearance.Options.UseFont = true;
            this.InstructionslabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.InstructionslabelControl.Location = new System.Drawing.Point(13, 10);
            this.InstructionslabelControl.Name = "InstructionslabelControl";
            this.InstructionslabelControl.Size = new System.Drawing.Size(664, 32);
            this.InstructionslabelControl.TabIndex = 0;
            this.InstructionslabelControl.Text = "En el siguiente apartado copie y pegue la lista de UUIDs los cuales desea verificar a detalle con su complemento de pago. Debe especificar un UUID en cada renglon.";
            // 
            // BotonespanelControl
            // 
            this.BotonespanelControl.Controls.Add(this.CancelsimpleButton);
            this.BotonespanelControl.Controls.Add(this.AceptarsimpleButton);
            this.BotonespanelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BotonespanelControl.Location = new System.Drawing.Point(0, 346);
            this.BotonespanelControl.Name = "BotonespanelControl";
            this.BotonespanelControl.Size = new System.Drawing.Size(637, 65);
            this.BotonespanelControl.TabIndex = 21;
            // 
            // CancelsimpleButton
            // 
            this.CancelsimpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelsimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelsimpleButton.ImageOptions.Image = global::DrataNo.Properties.Resources.Symbol_Delete_12x12;
            this.CancelsimpleButton.Location = new System.Drawing.Point(511, 13);
            this.CancelsimpleButton.Name = "CancelsimpleButton";
            this.CancelsimpleButton.Size = new System.Drawing.Size(112, 34);
            cancelTitleItem.Text = "Cancelar";
            cancelToolTipItem.LeftIndent = 6;
            cancelToolTipItem.Text = "Cancela la ejecución de este reporte y se sale";
            cancelFooterItem.LeftIndent = 6;
            cancelFooterItem.Text = "RalleNia";
            cancelSuperToolTip.Items.Add(cancelTitleItem);
            cancelSuperToolTip.Items.Add(cancelToolTipItem);
            cancelSuperToolTip.Items.Add(cancelSeparatorItem);
            cancelSuperToolTip.Items.Add(cancelFooterItem);
            this.CancelsimpleButton.SuperTip = cancelSuperToolTip;
            this.CancelsimpleButton.TabIndex = 1;
            this.CancelsimpleButton.Text = "Cancelar";
            this.CancelsimpleButton.Click += new System.EventHandler(this.CancelsimpleButton_Click);
            // 
            // AceptarsimpleButton
            // 
            this.AceptarsimpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.AceptarsimpleButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.AceptarsimpleButton.ImageOptions.Image = global::DrataNo.Properties.Resources.Symbol_Check;
            this.AceptarsimpleButton.Location = new System.Drawing.Point(393, 13);
            this.AceptarsimpleButton.Name = "AceptarsimpleButton";
            this.AceptarsimpleButton.Size = new System.Drawing.Size(112, 34);
            this.AceptarsimpleButton.TabIndex = 0;
            this.AceptarsimpleButton.Text = "Aceptar";
            this.AceptarsimpleButton.Click += new System.EventHandler(this.AceptarsimpleButton_Click);
            // 
            // PrincipalayoutControl
            // 
            this.PrincipalayoutControl.Controls.Add(this.UUIDsmemoEdit);
            this.PrincipalayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PrincipalayoutControl.Location = new System.Drawing.Point(0, 85);
            this.PrincipalayoutControl.Name = "PrincipalayoutControl";
            this.PrincipalayoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
            this.PrincipalayoutControl.Root = this.layoutControlGroup1;
            this.PrincipalayoutControl.Size = new System.Drawing.Size(637, 261);
            this.PrincipalayoutControl.TabIndex = 22;
            this.PrincipalayoutControl.Text = "PrincipallayoutControl";
            // 
            // UUIDsmemoEdit
            // 
            this.UUIDsmemoEdit.Location = new System.Drawing.Point(209, 12);
            this.UUIDsmemoEdit.MenuManager = this.RibbonControl;
            this.UUIDsmemoEdit.Name = "UUIDsmemoEdit";
            this.UUIDsmemoEdit.Size = new System.Drawing.Size(297, 237);
            this.UUIDsmemoEdit.StyleController = this.PrincipalayoutControl;
            uuidsTitleItem.Text = "Listado de UUIDs";
            uuidsToolTipItem.LeftIndent = 6;
            uuidsToolTipItem.Text = "Lista de los UUIDs con los que quiere trabajar";
            uuidsFooterItem.LeftIndent = 6;
            uuidsFooterItem.Text = "RalleNia";
            uuidsSuperToolTip.Items.Add(uuidsTitleItem);
            uuidsSuperToolTip.Items.Add(uuidsToolTipItem);
            uuidsSuperToolTip.Items.Add(uuidsSeparatorItem);
            uuidsSuperToolTip.Items.Add(uuidsFooterItem);
            this.UUIDsmemoEdit.SuperTip = uuidsSuperToolTip;
            this.UUIDsmemoEdit.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.UUIDslayoutControlItem,
            this.emptySpaceItem1,
            this.emptySpaceItem2});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(637, 261);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // UUIDslayoutControlItem
            // 
            this.UUIDslayoutControlItem.Control = this.UUIDsmemoEdit;
            this.UUIDslayoutControlItem.Location = new System.Drawing.Point(112, 0);
            this.UUIDslayoutControlItem.Name = "UUIDslayoutControlItem";
            this.UUIDslayoutControlItem.Size = new System.Drawing.Size(386, 241);
            this.UUIDslayoutControlItem.Text = "Listado de UUIDs";
            this.UUIDslayoutControlItem.TextSize = new System.Drawing.Size(82, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(112, 241);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(498, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(119, 241);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // xGRC130010
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 491);
            this.DescripcionFormulario = "Formulario que permite ver los comprobantes descargados de AuditaNet con informacion del top 1 del su detalle";
            this.FechaCreacionFormulario = new System.DateTime(2020, 6, 10, 0, 0, 0, 0);
            this.FechaModificacionFormulario = new System.DateTime(2020, 6, 11, 0, 0, 0, 0);
            this.KeyPreview = true;
            this.Name = "xGRC130010";
            this.ProgramadorAutor = "Ing. Juan Pérez";
            this.ProgramadorUltimaModificación = "Ing. Juan Pérez";
            this.Text = "Facturas y sus Detalles [Quavaria]";
            this.Activated += new System.EventHandler(this.xANC110010_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.xANC110512_FormClosing);
            this.Load += new System.EventHandler(this.xANC110512_Load);
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).EndInit();
            this.ClientPanel.ResumeLayout(false);
            this.ClientPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Largeimage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InstruccionespanelControl)).EndInit();
            this.InstruccionespanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BotonespanelControl)).EndInit();
            this.BotonespanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PrincipalayoutControl)).EndInit();
            this.PrincipalayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UUIDsmemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UUIDslayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
