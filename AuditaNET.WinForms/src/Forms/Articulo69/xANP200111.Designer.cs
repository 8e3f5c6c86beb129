using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Articulo69;
using LORVAVEX.PROCNASA.BackgroundTask;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.Articulo69
{
    /// <summary>
    /// The screen half the first commit does not hold, in its plainest working form: the options
    /// the option table sets, the controls, the loading of the lists (InitData) and the check of
    /// the company's clients and suppliers (Verificar), run on show when AutoVerify asks for it.
    /// </summary>
    partial class xANP200111
    {
        public enum AutoStart { No, Yes }
        public enum OriginType { All, Suppliers, Clients }
        public enum TypeMail { All, JustNew, OnlyNewAndWithoutIncident }

        public ArticleType CurrentArticle { get; set; }
        public VerRelacionType VerRelacion { get; set; }
        public AutoStart AutoVerify { get; set; }
        public OriginType Origin { get; set; }
        public bool SendMail { get; set; }
        public TypeMail JustNew { get; set; }

        private IContainer components = null;
        private SplashScreenManager splashScreenManager1;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private GridControl gridControl1;
        private GridView gridView1;
        private GridControl gridControl2;
        private GridView gridView2;
        private MemoEdit textBoxListaEFC;
        private ComboBoxEdit comboBoxEditorigenindividual;
        private SimpleButton VerificarSimpleButton;

        private int Total_A_Verificar;
        private int Total_Encontrado;
        private DataTable dtBOLETINADOS;
        private DataTable dtRFCsInternos;
        private DataTable dtFACTURAS;
        private DataSet dsVALIDATIONS = new DataSet();
        private string Lista_RFCs = string.Empty;
        private string MensajeVerificacion = string.Empty;
        private bool CancelarVerificacion;
        private bool ValidarDatatable;
        private CLS_BackgroundCallBack CallBack = new CLS_BackgroundCallBack();

        public xANP200111()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new Container();
            splashScreenManager1 = new SplashScreenManager(this, typeof(LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.WaitForm1), true, true);
            xtraTabControl1 = new XtraTabControl { Dock = DockStyle.Fill };
            xtraTabPage1 = new XtraTabPage { Name = "xtraTabPage1", Text = "RFC en la lista" };
            xtraTabPage2 = new XtraTabPage { Name = "xtraTabPage2", Text = "Consulta individual" };
            gridView1 = new GridView();
            gridControl1 = new GridControl { Dock = DockStyle.Fill, MainView = gridView1 };
            gridView2 = new GridView();
            gridControl2 = new GridControl { Dock = DockStyle.Fill, MainView = gridView2 };
            VerificarSimpleButton = new SimpleButton { Dock = DockStyle.Top, Height = 30, Text = "Verificar" };
            textBoxListaEFC = new MemoEdit { Dock = DockStyle.Left, Width = 160 };
            comboBoxEditorigenindividual = new ComboBoxEdit { Dock = DockStyle.Top };
            comboBoxEditorigenindividual.Properties.Items.AddRange(new object[] { "Todos", "Proveedores", "Clientes" });
            comboBoxEditorigenindividual.SelectedIndex = 0;

            xtraTabPage1.Controls.Add(gridControl1);
            xtraTabPage1.Controls.Add(VerificarSimpleButton);
            xtraTabPage2.Controls.Add(gridControl2);
            xtraTabPage2.Controls.Add(textBoxListaEFC);
            xtraTabPage2.Controls.Add(comboBoxEditorigenindividual);
            xtraTabControl1.TabPages.Add(xtraTabPage1);
            xtraTabControl1.TabPages.Add(xtraTabPage2);
            Controls.Add(xtraTabControl1);

            ClientSize = new Size(900, 520);
            Name = "xANP200111";
            Text = "Articulo 69";
            VerificarSimpleButton.Click += VerificarSimpleButton_Click;
            Shown += xANP200111_Shown;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void xANP200111_Shown(object sender, EventArgs e)
        {
            try
            {
                comboBoxEditorigenindividual.SelectedIndex = (int)Origin;
                InitData();
                if (AutoVerify == AutoStart.Yes)
                    Verificar();
            }
            catch (Exception ex)
            {
                MessageBox.Show("xANP200111_Shown: " + ex.Message);
            }
        }

        private void VerificarSimpleButton_Click(object sender, EventArgs e)
        {
            Verificar();
        }

        /// <summary>
        /// Checks the company's clients and suppliers of the chosen origin against the article's
        /// list (Facturak service), then shows the lists again.
        /// </summary>
        private void Verificar()
        {
            try
            {
                splashScreenManager1.ShowWaitForm();
                dtBOLETINADOS = new DataTable("Boletinados");
                foreach (string column in Columns())
                    dtBOLETINADOS.Columns.Add(column, column == "ID" ? typeof(int) : column == "IsArticulo69" ? typeof(bool) : typeof(string));
                Lista_RFCs = string.Empty;
                DataTable rfcs = new CLS_Articulo69BAL().GetRFCsToVerify((int)Origin);
                string lista = string.Join(",", rfcs.Rows.Cast<DataRow>().Select(r => r["RFC"].ToString()));
                int total = lista.Length == 0 ? 0 : CurrentArticle == ArticleType.Articulo69 ? VerificaRFC69(lista, rfcs) : VerificaRFC69B(lista, rfcs);
                splashScreenManager1.CloseWaitForm();
                InitData();
                MessageBox.Show(string.Format("Verificación terminada: {0} RFC consultados, {1} en la lista.", total, dtBOLETINADOS.Rows.Count), Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Verificar: " + ex.Message);
            }
            finally
            {
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }

        /// <summary>The columns of a verified RFC, as VerificaRFC69/VerificaRFC69B fill them.</summary>
        private string[] Columns()
        {
            return CurrentArticle == ArticleType.Articulo69
                ? new[] { "ID", "RFC", "RazonSocial", "Tipo", "Message", "Persona", "FechaInicial", "FechaPublicacion", "FechaListaSAT", "FechaActualizacionLista", "IsArticulo69", "EstatusInvestigacion", "Origen" }
                : new[] { "ID", "RFC", "RazonSocial", "Tipo", "InfoSATpresunto", "InfoDOFpresunto", "InfoDesvirtuaron", "InfoDefinitivo", "FechaSATpresunto", "FechaDOFpresunto",
                    "FechaSATdesvirtuaron", "FechaDOFdesvirtuaron", "FechaSATdefinitivo", "FechaDOFdefinitivo", "FechaListaSAT", "FechaActualizacionLista", "IsArticulo69", "EstatusInvestigacion", "Origen" };
        }

        /// <summary>
        /// Loads the RFCs of the article's list (tab 1) and, with the CFDI whose other party is
        /// listed, the set of the individual check (tab 2), related by RFC when VerRelacion says so.
        /// </summary>
        private void InitData()
        {
            var article69 = new CLS_Articulo69BAL();
            dtRFCsInternos = CurrentArticle == ArticleType.Articulo69 ? article69.GetListaRFC("") : new CLS_Articulo69B_BAL().GetListaRFC("");
            dtFACTURAS = article69.GetRelatedInvoicesCallBack((int)CurrentArticle, comboBoxEditorigenindividual.SelectedIndex, false);
            dsVALIDATIONS = new DataSet();
            dtRFCsInternos.TableName = "RFCInternos";
            dsVALIDATIONS.Tables.Add(dtRFCsInternos);
            dtFACTURAS.TableName = "Facturas";
            dsVALIDATIONS.Tables.Add(dtFACTURAS);
            if (VerRelacion == VerRelacionType.Yes)
                dsVALIDATIONS.Relations.Add(new DataRelation("Facturas", dtRFCsInternos.Columns["RFC"], dtFACTURAS.Columns["RFC"], false));
            ValidarDatatable = true;
            gridControl1.DataSource = dtRFCsInternos;
            gridControl2.DataSource = dsVALIDATIONS.Tables[0];
        }

        /// <summary>Asks for a text (the comment of a status change); OK or Cancel.</summary>
        private DialogResult InputBox(string title, string prompt, ref string value)
        {
            using (var form = new Form { Text = title, ClientSize = new Size(420, 120), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                var label = new Label { Text = prompt, Location = new Point(9, 9), Size = new Size(400, 36) };
                var box = new TextBox { Text = value, Location = new Point(9, 48), Width = 400 };
                var ok = new Button { Text = "Aceptar", DialogResult = DialogResult.OK, Location = new Point(252, 84) };
                var cancel = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel, Location = new Point(333, 84) };
                form.Controls.AddRange(new Control[] { label, box, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                DialogResult result = form.ShowDialog(this);
                value = box.Text;
                return result;
            }
        }

        /// <summary>A date the service sent, as text that ValidarFecha2 reads back (yyyy-MM-dd HH:mm:ss).</summary>
        private string ValidarFecha(string fecha)
        {
            return ValidarFecha2(fecha).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>A date the service sent as text, read in the screen's culture or the invariant one; DateTime.MinValue when it is none.</summary>
        private DateTime ValidarFecha2(string fecha)
        {
            DateTime value;
            if (DateTime.TryParse(fecha, CultureInfo.CurrentCulture, DateTimeStyles.None, out value) || DateTime.TryParse(fecha, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
                return value;
            return DateTime.MinValue;
        }
    }
}
