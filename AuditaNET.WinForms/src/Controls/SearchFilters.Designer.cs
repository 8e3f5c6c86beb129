namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Controls
{
    partial class SearchFilters
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.AñoSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.TotalComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.FechaFinalDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.FechaInicialDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.EstatusCheckedComboBoxEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.TipoCheckedComboBoxEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.OrigenCheckedComboBoxEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.MesCheckedComboBoxEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.SinespecificarRadioButton = new System.Windows.Forms.RadioButton();
            this.FechasRadioButton = new System.Windows.Forms.RadioButton();
            this.AñoyMesRadioButton = new System.Windows.Forms.RadioButton();
            this.UUIDLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.RFCReceptorLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.RFCEmisorLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.SerieLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.FolioLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.CantidadTextEdit = new DevExpress.XtraEditors.SpinEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.GeneralLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.AñoLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.MesLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.FechaInicialLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.FechaFinalLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AñoSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TotalComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FechaFinalDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FechaFinalDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FechaInicialDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FechaInicialDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EstatusCheckedComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TipoCheckedComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OrigenCheckedComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MesCheckedComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UUIDLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RFCReceptorLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RFCEmisorLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SerieLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolioLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CantidadTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AñoLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MesLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FechaInicialLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FechaFinalLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.AñoSpinEdit);
            this.layoutControl1.Controls.Add(this.TotalComboBoxEdit);
            this.layoutControl1.Controls.Add(this.FechaFinalDateEdit);
            this.layoutControl1.Controls.Add(this.FechaInicialDateEdit);
            this.layoutControl1.Controls.Add(this.EstatusCheckedComboBoxEdit);
            this.layoutControl1.Controls.Add(this.TipoCheckedComboBoxEdit);
            this.layoutControl1.Controls.Add(this.OrigenCheckedComboBoxEdit);
            this.layoutControl1.Controls.Add(this.MesCheckedComboBoxEdit);
            this.layoutControl1.Controls.Add(this.SinespecificarRadioButton);
            this.layoutControl1.Controls.Add(this.FechasRadioButton);
            this.layoutControl1.Controls.Add(this.AñoyMesRadioButton);
            this.layoutControl1.Controls.Add(this.UUIDLookUpEdit);
            this.layoutControl1.Controls.Add(this.RFCReceptorLookUpEdit);
            this.layoutControl1.Controls.Add(this.RFCEmisorLookUpEdit);
            this.layoutControl1.Controls.Add(this.SerieLookUpEdit);
            this.layoutControl1.Controls.Add(this.FolioLookUpEdit);
            this.layoutControl1.Controls.Add(this.CantidadTextEdit);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(1147, 80);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // AñoSpinEdit
            // 
            this.AñoSpinEdit.EditValue = new decimal(new int[] { 2010, 0, 0, 0 });
            this.AñoSpinEdit.Location = new System.Drawing.Point(370, 5);
            this.AñoSpinEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.AñoSpinEdit.Name = "AñoSpinEdit";
            this.AñoSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.AñoSpinEdit.Properties.IsFloatValue = false;
            this.AñoSpinEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.AñoSpinEdit.Properties.MaxValue = new decimal(new int[] { 9999, 0, 0, 0 });
            this.AñoSpinEdit.Properties.MinValue = new decimal(new int[] { 2010, 0, 0, 0 });
            this.AñoSpinEdit.Size = new System.Drawing.Size(61, 20);
            this.AñoSpinEdit.StyleController = this.layoutControl1;
            this.AñoSpinEdit.TabIndex = 34;
            // 
            // TotalComboBoxEdit
            // 
            this.TotalComboBoxEdit.EditValue = "=";
            this.TotalComboBoxEdit.Location = new System.Drawing.Point(759, 53);
            this.TotalComboBoxEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.TotalComboBoxEdit.Name = "TotalComboBoxEdit";
            this.TotalComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.TotalComboBoxEdit.Properties.Items.AddRange(new object[] {
            "=",
            "<",
            "<=",
            ">",
            ">=",
            "<>"});
            this.TotalComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.TotalComboBoxEdit.Size = new System.Drawing.Size(41, 20);
            this.TotalComboBoxEdit.StyleController = this.layoutControl1;
            this.TotalComboBoxEdit.TabIndex = 33;
            // 
            // FechaFinalDateEdit
            // 
            this.FechaFinalDateEdit.EditValue = null;
            this.FechaFinalDateEdit.Location = new System.Drawing.Point(800, 5);
            this.FechaFinalDateEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.FechaFinalDateEdit.Name = "FechaFinalDateEdit";
            this.FechaFinalDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.FechaFinalDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.FechaFinalDateEdit.Size = new System.Drawing.Size(81, 20);
            this.FechaFinalDateEdit.StyleController = this.layoutControl1;
            this.FechaFinalDateEdit.TabIndex = 32;
            // 
            // FechaInicialDateEdit
            // 
            this.FechaInicialDateEdit.EditValue = null;
            this.FechaInicialDateEdit.Location = new System.Drawing.Point(650, 5);
            this.FechaInicialDateEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.FechaInicialDateEdit.Name = "FechaInicialDateEdit";
            this.FechaInicialDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.FechaInicialDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.FechaInicialDateEdit.Size = new System.Drawing.Size(81, 20);
            this.FechaInicialDateEdit.StyleController = this.layoutControl1;
            this.FechaInicialDateEdit.TabIndex = 31;
            // 
            // EstatusCheckedComboBoxEdit
            // 
            this.EstatusCheckedComboBoxEdit.EditValue = ", ";
            this.EstatusCheckedComboBoxEdit.Location = new System.Drawing.Point(523, 29);
            this.EstatusCheckedComboBoxEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.EstatusCheckedComboBoxEdit.Name = "EstatusCheckedComboBoxEdit";
            this.EstatusCheckedComboBoxEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.EstatusCheckedComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.EstatusCheckedComboBoxEdit.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Vigente", System.Windows.Forms.CheckState.Checked),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Cancelado")});
            this.EstatusCheckedComboBoxEdit.Size = new System.Drawing.Size(137, 20);
            this.EstatusCheckedComboBoxEdit.StyleController = this.layoutControl1;
            this.EstatusCheckedComboBoxEdit.TabIndex = 20;
            this.EstatusCheckedComboBoxEdit.Validating += new System.ComponentModel.CancelEventHandler(this.EstatusCheckedComboBoxEdit_Validating);
            // 
            // TipoCheckedComboBoxEdit
            // 
            this.TipoCheckedComboBoxEdit.EditValue = ", , , ";
            this.TipoCheckedComboBoxEdit.Location = new System.Drawing.Point(297, 29);
            this.TipoCheckedComboBoxEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.TipoCheckedComboBoxEdit.Name = "TipoCheckedComboBoxEdit";
            this.TipoCheckedComboBoxEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.TipoCheckedComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.TipoCheckedComboBoxEdit.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Ingreso", System.Windows.Forms.CheckState.Checked),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Egreso", System.Windows.Forms.CheckState.Checked),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Traslado", System.Windows.Forms.CheckState.Checked),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Pago", System.Windows.Forms.CheckState.Checked)});
            this.TipoCheckedComboBoxEdit.Size = new System.Drawing.Size(157, 20);
            this.TipoCheckedComboBoxEdit.StyleController = this.layoutControl1;
            this.TipoCheckedComboBoxEdit.TabIndex = 14;
            this.TipoCheckedComboBoxEdit.Validating += new System.ComponentModel.CancelEventHandler(this.TipoCheckedComboBoxEdit_Validating);
            // 
            // OrigenCheckedComboBoxEdit
            // 
            this.OrigenCheckedComboBoxEdit.EditValue = "";
            this.OrigenCheckedComboBoxEdit.Location = new System.Drawing.Point(45, 29);
            this.OrigenCheckedComboBoxEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.OrigenCheckedComboBoxEdit.Name = "OrigenCheckedComboBoxEdit";
            this.OrigenCheckedComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.OrigenCheckedComboBoxEdit.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Clientes"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Proveedores"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Recibos de Nómina", System.Windows.Forms.CheckState.Unchecked, false)});
            this.OrigenCheckedComboBoxEdit.Size = new System.Drawing.Size(203, 20);
            this.OrigenCheckedComboBoxEdit.StyleController = this.layoutControl1;
            this.OrigenCheckedComboBoxEdit.TabIndex = 13;
            this.OrigenCheckedComboBoxEdit.Validating += new System.ComponentModel.CancelEventHandler(this.OrigenCheckedComboBoxEdit_Validating);
            // 
            // MesCheckedComboBoxEdit
            // 
            this.MesCheckedComboBoxEdit.EditValue = "";
            this.MesCheckedComboBoxEdit.Location = new System.Drawing.Point(470, 5);
            this.MesCheckedComboBoxEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MesCheckedComboBoxEdit.Name = "MesCheckedComboBoxEdit";
            this.MesCheckedComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.MesCheckedComboBoxEdit.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Enero"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Febrero"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Marzo"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Abril"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Mayo"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Junio"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Julio"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Agosto"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Septiembre"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Octubre"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Noviembre"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Diciembre")});
            this.MesCheckedComboBoxEdit.Size = new System.Drawing.Size(111, 20);
            this.MesCheckedComboBoxEdit.StyleController = this.layoutControl1;
            this.MesCheckedComboBoxEdit.TabIndex = 10;
            // 
            // SinespecificarRadioButton
            // 
            this.SinespecificarRadioButton.Location = new System.Drawing.Point(225, 5);
            this.SinespecificarRadioButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.SinespecificarRadioButton.MinimumSize = new System.Drawing.Size(20, 0);
            this.SinespecificarRadioButton.Name = "SinespecificarRadioButton";
            this.SinespecificarRadioButton.Size = new System.Drawing.Size(106, 20);
            this.SinespecificarRadioButton.TabIndex = 6;
            this.SinespecificarRadioButton.Text = "Sin especificar";
            this.SinespecificarRadioButton.UseVisualStyleBackColor = true;
            this.SinespecificarRadioButton.CheckedChanged += new System.EventHandler(this.SinespecificarRadioButton_CheckedChanged);
            // 
            // FechasRadioButton
            // 
            this.FechasRadioButton.Location = new System.Drawing.Point(95, 5);
            this.FechasRadioButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.FechasRadioButton.MinimumSize = new System.Drawing.Size(20, 0);
            this.FechasRadioButton.Name = "FechasRadioButton";
            this.FechasRadioButton.Size = new System.Drawing.Size(126, 20);
            this.FechasRadioButton.TabIndex = 5;
            this.FechasRadioButton.Text = "Rango de Fechas";
            this.FechasRadioButton.UseVisualStyleBackColor = true;
            this.FechasRadioButton.CheckedChanged += new System.EventHandler(this.FechasRadioButton_CheckedChanged);
            // 
            // AñoyMesRadioButton
            // 
            this.AñoyMesRadioButton.Checked = true;
            this.AñoyMesRadioButton.Location = new System.Drawing.Point(5, 5);
            this.AñoyMesRadioButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.AñoyMesRadioButton.MinimumSize = new System.Drawing.Size(20, 0);
            this.AñoyMesRadioButton.Name = "AñoyMesRadioButton";
            this.AñoyMesRadioButton.Size = new System.Drawing.Size(86, 20);
            this.AñoyMesRadioButton.TabIndex = 4;
            this.AñoyMesRadioButton.TabStop = true;
            this.AñoyMesRadioButton.Text = "Año y Mes";
            this.AñoyMesRadioButton.UseVisualStyleBackColor = true;
            this.AñoyMesRadioButton.CheckedChanged += new System.EventHandler(this.AñoyMesRadioButton_CheckedChanged);
            // 
            // UUIDLookUpEdit
            // 
            this.UUIDLookUpEdit.EditValue = "";
            this.UUIDLookUpEdit.Location = new System.Drawing.Point(45, 53);
            this.UUIDLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.UUIDLookUpEdit.Name = "UUIDLookUpEdit";
            this.UUIDLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.UUIDLookUpEdit.Properties.NullText = "";
            this.UUIDLookUpEdit.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoSuggest;
            this.UUIDLookUpEdit.Size = new System.Drawing.Size(203, 20);
            this.UUIDLookUpEdit.StyleController = this.layoutControl1;
            this.UUIDLookUpEdit.TabIndex = 22;
            this.UUIDLookUpEdit.AutoSuggest += new DevExpress.XtraEditors.Controls.LookUpEditAutoSuggestEventHandler(this.UUIDLookUpEdit_AutoSuggest);
            // 
            // RFCReceptorLookUpEdit
            // 
            this.RFCReceptorLookUpEdit.Location = new System.Drawing.Point(985, 29);
            this.RFCReceptorLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.RFCReceptorLookUpEdit.Name = "RFCReceptorLookUpEdit";
            this.RFCReceptorLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.RFCReceptorLookUpEdit.Properties.NullText = "";
            this.RFCReceptorLookUpEdit.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoSuggest;
            this.RFCReceptorLookUpEdit.Size = new System.Drawing.Size(127, 20);
            this.RFCReceptorLookUpEdit.StyleController = this.layoutControl1;
            this.RFCReceptorLookUpEdit.TabIndex = 16;
            this.RFCReceptorLookUpEdit.AutoSuggest += new DevExpress.XtraEditors.Controls.LookUpEditAutoSuggestEventHandler(this.RFCReceptorLookUpEdit_AutoSuggest);
            // 
            // RFCEmisorLookUpEdit
            // 
            this.RFCEmisorLookUpEdit.Location = new System.Drawing.Point(749, 29);
            this.RFCEmisorLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.RFCEmisorLookUpEdit.Name = "RFCEmisorLookUpEdit";
            this.RFCEmisorLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.RFCEmisorLookUpEdit.Properties.NullText = "";
            this.RFCEmisorLookUpEdit.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoSuggest;
            this.RFCEmisorLookUpEdit.Size = new System.Drawing.Size(137, 20);
            this.RFCEmisorLookUpEdit.StyleController = this.layoutControl1;
            this.RFCEmisorLookUpEdit.TabIndex = 18;
            this.RFCEmisorLookUpEdit.AutoSuggest += new DevExpress.XtraEditors.Controls.LookUpEditAutoSuggestEventHandler(this.RFCEmisorLookUpEdit_AutoSuggest);
            // 
            // SerieLookUpEdit
            // 
            this.SerieLookUpEdit.Location = new System.Drawing.Point(297, 53);
            this.SerieLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.SerieLookUpEdit.Name = "SerieLookUpEdit";
            this.SerieLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SerieLookUpEdit.Properties.NullText = "";
            this.SerieLookUpEdit.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoSuggest;
            this.SerieLookUpEdit.Size = new System.Drawing.Size(157, 20);
            this.SerieLookUpEdit.StyleController = this.layoutControl1;
            this.SerieLookUpEdit.TabIndex = 25;
            this.SerieLookUpEdit.AutoSuggest += new DevExpress.XtraEditors.Controls.LookUpEditAutoSuggestEventHandler(this.SerieLookUpEdit_AutoSuggest);
            // 
            // FolioLookUpEdit
            // 
            this.FolioLookUpEdit.Location = new System.Drawing.Point(523, 53);
            this.FolioLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.FolioLookUpEdit.Name = "FolioLookUpEdit";
            this.FolioLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.FolioLookUpEdit.Properties.NullText = "";
            this.FolioLookUpEdit.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoSuggest;
            this.FolioLookUpEdit.Size = new System.Drawing.Size(137, 20);
            this.FolioLookUpEdit.StyleController = this.layoutControl1;
            this.FolioLookUpEdit.TabIndex = 26;
            this.FolioLookUpEdit.AutoSuggest += new DevExpress.XtraEditors.Controls.LookUpEditAutoSuggestEventHandler(this.FolioLookUpEdit_AutoSuggest);
            // 
            // CantidadTextEdit
            // 
            this.CantidadTextEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.CantidadTextEdit.Location = new System.Drawing.Point(804, 53);
            this.CantidadTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.CantidadTextEdit.Name = "CantidadTextEdit";
            this.CantidadTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CantidadTextEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.CantidadTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.CantidadTextEdit.Size = new System.Drawing.Size(82, 20);
            this.CantidadTextEdit.StyleController = this.layoutControl1;
            this.CantidadTextEdit.TabIndex = 30;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.GeneralLayoutControlGroup});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(1147, 80);
            this.Root.TextVisible = false;
            // 
            // GeneralLayoutControlGroup
            // 
            this.GeneralLayoutControlGroup.CustomizationFormText = "GeneralLayoutControlGroup";
            this.GeneralLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.AñoLayoutControlItem,
            this.MesLayoutControlItem,
            this.FechaInicialLayoutControlItem,
            this.FechaFinalLayoutControlItem,
            this.layoutControlItem10,
            this.layoutControlItem11,
            this.layoutControlItem17,
            this.layoutControlItem15,
            this.layoutControlItem19,
            this.layoutControlItem22,
            this.layoutControlItem23,
            this.layoutControlItem4,
            this.layoutControlItem27,
            this.emptySpaceItem1,
            this.emptySpaceItem2,
            this.emptySpaceItem3,
            this.layoutControlItem13});
            this.GeneralLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.GeneralLayoutControlGroup.Name = "GeneralLayoutControlGroup";
            this.GeneralLayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.GeneralLayoutControlGroup.Size = new System.Drawing.Size(1147, 80);
            this.GeneralLayoutControlGroup.Text = "General";
            this.GeneralLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.AñoyMesRadioButton;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(90, 0);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(90, 24);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(90, 24);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.FechasRadioButton;
            this.layoutControlItem2.Location = new System.Drawing.Point(90, 0);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(130, 0);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(130, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(130, 24);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.SinespecificarRadioButton;
            this.layoutControlItem3.Location = new System.Drawing.Point(220, 0);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(110, 0);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(110, 24);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(110, 24);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // AñoLayoutControlItem
            // 
            this.AñoLayoutControlItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.AñoLayoutControlItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AñoLayoutControlItem.Control = this.AñoSpinEdit;
            this.AñoLayoutControlItem.Location = new System.Drawing.Point(330, 0);
            this.AñoLayoutControlItem.MaxSize = new System.Drawing.Size(100, 24);
            this.AñoLayoutControlItem.MinSize = new System.Drawing.Size(100, 24);
            this.AñoLayoutControlItem.Name = "AñoLayoutControlItem";
            this.AñoLayoutControlItem.Size = new System.Drawing.Size(100, 24);
            this.AñoLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.AñoLayoutControlItem.Text = "Año";
            this.AñoLayoutControlItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.AñoLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.AñoLayoutControlItem.TextSize = new System.Drawing.Size(30, 0);
            this.AñoLayoutControlItem.TextToControlDistance = 5;
            // 
            // MesLayoutControlItem
            // 
            this.MesLayoutControlItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.MesLayoutControlItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.MesLayoutControlItem.Control = this.MesCheckedComboBoxEdit;
            this.MesLayoutControlItem.Location = new System.Drawing.Point(430, 0);
            this.MesLayoutControlItem.MaxSize = new System.Drawing.Size(150, 24);
            this.MesLayoutControlItem.MinSize = new System.Drawing.Size(150, 24);
            this.MesLayoutControlItem.Name = "MesLayoutControlItem";
            this.MesLayoutControlItem.Size = new System.Drawing.Size(150, 24);
            this.MesLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.MesLayoutControlItem.Text = "Mes";
            this.MesLayoutControlItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.MesLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.MesLayoutControlItem.TextSize = new System.Drawing.Size(30, 0);
            this.MesLayoutControlItem.TextToControlDistance = 5;
            // 
            // FechaInicialLayoutControlItem
            // 
            this.FechaInicialLayoutControlItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.FechaInicialLayoutControlItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.FechaInicialLayoutControlItem.Control = this.FechaInicialDateEdit;
            this.FechaInicialLayoutControlItem.Location = new System.Drawing.Point(580, 0);
            this.FechaInicialLayoutControlItem.MaxSize = new System.Drawing.Size(150, 24);
            this.FechaInicialLayoutControlItem.MinSize = new System.Drawing.Size(150, 24);
            this.FechaInicialLayoutControlItem.Name = "FechaInicialLayoutControlItem";
            this.FechaInicialLayoutControlItem.Size = new System.Drawing.Size(150, 24);
            this.FechaInicialLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.FechaInicialLayoutControlItem.Text = "Fecha Inicial";
            this.FechaInicialLayoutControlItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.FechaInicialLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.FechaInicialLayoutControlItem.TextSize = new System.Drawing.Size(60, 0);
            this.FechaInicialLayoutControlItem.TextToControlDistance = 5;
            this.FechaInicialLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // FechaFinalLayoutControlItem
            // 
            this.FechaFinalLayoutControlItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.FechaFinalLayoutControlItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.FechaFinalLayoutControlItem.Control = this.FechaFinalDateEdit;
            this.FechaFinalLayoutControlItem.Location = new System.Drawing.Point(730, 0);
            this.FechaFinalLayoutControlItem.MaxSize = new System.Drawing.Size(150, 24);
            this.FechaFinalLayoutControlItem.MinSize = new System.Drawing.Size(150, 24);
            this.FechaFinalLayoutControlItem.Name = "FechaFinalLayoutControlItem";
            this.FechaFinalLayoutControlItem.Size = new System.Drawing.Size(150, 24);
            this.FechaFinalLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.FechaFinalLayoutControlItem.Text = "Fecha Final";
            this.FechaFinalLayoutControlItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.FechaFinalLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.FechaFinalLayoutControlItem.TextSize = new System.Drawing.Size(60, 0);
            this.FechaFinalLayoutControlItem.TextToControlDistance = 5;
            this.FechaFinalLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem10.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem10.Control = this.OrigenCheckedComboBoxEdit;
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(247, 24);
            this.layoutControlItem10.Text = "Origen";
            this.layoutControlItem10.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem10.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem10.TextSize = new System.Drawing.Size(35, 0);
            this.layoutControlItem10.TextToControlDistance = 5;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem11.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem11.Control = this.TipoCheckedComboBoxEdit;
            this.layoutControlItem11.Location = new System.Drawing.Point(247, 24);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(206, 24);
            this.layoutControlItem11.Text = "Tipo";
            this.layoutControlItem11.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem11.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem11.TextSize = new System.Drawing.Size(40, 0);
            this.layoutControlItem11.TextToControlDistance = 5;
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem17.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem17.Control = this.EstatusCheckedComboBoxEdit;
            this.layoutControlItem17.Location = new System.Drawing.Point(453, 24);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(206, 24);
            this.layoutControlItem17.Text = "Estatus";
            this.layoutControlItem17.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem17.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem17.TextSize = new System.Drawing.Size(60, 0);
            this.layoutControlItem17.TextToControlDistance = 5;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem13.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem13.Control = this.RFCReceptorLookUpEdit;
            this.layoutControlItem13.Location = new System.Drawing.Point(885, 24);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(226, 24);
            this.layoutControlItem13.Text = "RFC Receptor";
            this.layoutControlItem13.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem13.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem13.TextSize = new System.Drawing.Size(90, 0);
            this.layoutControlItem13.TextToControlDistance = 5;
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem15.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem15.Control = this.RFCEmisorLookUpEdit;
            this.layoutControlItem15.Location = new System.Drawing.Point(659, 24);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(226, 24);
            this.layoutControlItem15.Text = "RFC Emisor";
            this.layoutControlItem15.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem15.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem15.TextSize = new System.Drawing.Size(80, 0);
            this.layoutControlItem15.TextToControlDistance = 5;
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem19.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem19.Control = this.UUIDLookUpEdit;
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(247, 26);
            this.layoutControlItem19.Text = "UUID";
            this.layoutControlItem19.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem19.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem19.TextSize = new System.Drawing.Size(35, 0);
            this.layoutControlItem19.TextToControlDistance = 5;
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem22.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem22.Control = this.SerieLookUpEdit;
            this.layoutControlItem22.Location = new System.Drawing.Point(247, 48);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(206, 26);
            this.layoutControlItem22.Text = "Serie";
            this.layoutControlItem22.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem22.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem22.TextSize = new System.Drawing.Size(40, 0);
            this.layoutControlItem22.TextToControlDistance = 5;
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem23.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem23.Control = this.FolioLookUpEdit;
            this.layoutControlItem23.Location = new System.Drawing.Point(453, 48);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(206, 26);
            this.layoutControlItem23.Text = "Folio";
            this.layoutControlItem23.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem23.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem23.TextSize = new System.Drawing.Size(60, 0);
            this.layoutControlItem23.TextToControlDistance = 5;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem4.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem4.Control = this.TotalComboBoxEdit;
            this.layoutControlItem4.Location = new System.Drawing.Point(659, 48);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(140, 24);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(140, 24);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(140, 26);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.Text = "Total";
            this.layoutControlItem4.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(90, 0);
            this.layoutControlItem4.TextToControlDistance = 5;
            // 
            // layoutControlItem27
            // 
            this.layoutControlItem27.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem27.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem27.Control = this.CantidadTextEdit;
            this.layoutControlItem27.Location = new System.Drawing.Point(799, 48);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Size = new System.Drawing.Size(86, 26);
            this.layoutControlItem27.Text = "Total";
            this.layoutControlItem27.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem27.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem27.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem27.TextToControlDistance = 0;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(880, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(261, 24);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(1111, 24);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(30, 24);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(885, 48);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(256, 26);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // SearchFilters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SearchFilters";
            this.Size = new System.Drawing.Size(1147, 80);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AñoSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TotalComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FechaFinalDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FechaFinalDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FechaInicialDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FechaInicialDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EstatusCheckedComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TipoCheckedComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OrigenCheckedComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MesCheckedComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UUIDLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RFCReceptorLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RFCEmisorLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SerieLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolioLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CantidadTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AñoLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MesLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FechaInicialLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FechaFinalLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlGroup GeneralLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem MesLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
        private DevExpress.XtraLayout.LayoutControlItem FechaInicialLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem FechaFinalLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        public DevExpress.XtraEditors.CheckedComboBoxEdit OrigenCheckedComboBoxEdit;
        public DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem AñoLayoutControlItem;
        public DevExpress.XtraEditors.CheckedComboBoxEdit EstatusCheckedComboBoxEdit;
        public DevExpress.XtraEditors.CheckedComboBoxEdit TipoCheckedComboBoxEdit;
        public DevExpress.XtraEditors.CheckedComboBoxEdit MesCheckedComboBoxEdit;
        public DevExpress.XtraEditors.DateEdit FechaFinalDateEdit;
        public DevExpress.XtraEditors.DateEdit FechaInicialDateEdit;
        public DevExpress.XtraEditors.ComboBoxEdit TotalComboBoxEdit;
        public DevExpress.XtraEditors.SpinEdit AñoSpinEdit;
        public System.Windows.Forms.RadioButton SinespecificarRadioButton;
        public System.Windows.Forms.RadioButton FechasRadioButton;
        public System.Windows.Forms.RadioButton AñoyMesRadioButton;
        public DevExpress.XtraEditors.LookUpEdit UUIDLookUpEdit;
        public DevExpress.XtraEditors.LookUpEdit RFCReceptorLookUpEdit;
        public DevExpress.XtraEditors.LookUpEdit RFCEmisorLookUpEdit;
        public DevExpress.XtraEditors.LookUpEdit SerieLookUpEdit;
        public DevExpress.XtraEditors.LookUpEdit FolioLookUpEdit;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        public DevExpress.XtraEditors.SpinEdit CantidadTextEdit;
    }
}
