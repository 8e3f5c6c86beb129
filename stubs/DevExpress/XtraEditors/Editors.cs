// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors): each editor is the nearest
// System.Windows.Forms control, holding its EditValue and Text and raising EditValueChanged.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum VistaCalendarViewStyle { Default, MonthView, YearView, YearsGroupView, CenturyView }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class XtraForm : Form
    {
        public IconOptions IconOptions { get; } = new IconOptions();
        protected override void OnLoad(EventArgs e)
        {
            if (IconOptions.Icon != null) Icon = IconOptions.Icon;
            base.OnLoad(e);
        }
    }

    public class XtraUserControl : UserControl { }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LabelAutoSizeMode AutoSizeMode
        {
            get => AutoSize ? LabelAutoSizeMode.Default : LabelAutoSizeMode.None;
            set => AutoSize = value != LabelAutoSizeMode.None && value != LabelAutoSizeMode.Vertical;
        }
        protected override void OnCreateControl() { Appearance.ApplyTo(this); base.OnCreateControl(); }
    }

    public class SimpleButtonImageOptions : ImageOptions { }

    public class SimpleButton : Button
    {
        public SimpleButton() { UseVisualStyleBackColor = true; }
        public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public SuperToolTip SuperTip { get; set; }
        public object StyleController { get; set; }
        protected override void OnCreateControl()
        {
            Appearance.ApplyTo(this);
            if (ImageOptions.Image != null) { Image = ImageOptions.Image; ImageAlign = ContentAlignment.MiddleLeft; TextAlign = ContentAlignment.MiddleRight; }
            EditorHelper.SetToolTip(this, SuperTip);
            base.OnCreateControl();
        }
    }

    /// <summary>A button with an arrow on its right; a click on the arrow shows DropDownControl.</summary>
    public class DropDownButton : SimpleButton
    {
        bool arrowClicked;
        public object DropDownControl { get; set; }
        public object MenuManager { get; set; }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            arrowClicked = e.X >= Width - 16 && DropDownControl is XtraBars.PopupMenu;
            if (arrowClicked) ((XtraBars.PopupMenu)DropDownControl).ShowPopup(PointToScreen(new Point(0, Height)));
            base.OnMouseUp(e);
        }
        protected override void OnClick(EventArgs e)
        {
            if (arrowClicked) arrowClicked = false; else base.OnClick(e);
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            int x = Width - 12, y = Height / 2 - 2;
            pe.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles borderStyle;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        public void BeginInit() { }
        public void EndInit() { }
        protected override void OnCreateControl() { Appearance.ApplyTo(this); base.OnCreateControl(); }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public void BeginInit() { }
        public void EndInit() { }
        protected override void OnCreateControl() { Appearance.ApplyTo(this); base.OnCreateControl(); }
    }

    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        /// <summary>True (the default) puts Panel1 left of Panel2; false puts it above.</summary>
        public bool Horizontal { get => Orientation == Orientation.Vertical; set => Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    static class EditorHelper
    {
        public static void SetToolTip(Control control, SuperToolTip tip)
        {
            if (tip == null) return;
            new ToolTip().SetToolTip(control, tip.ToString());
        }

        public static bool SameValue(object a, object b) =>
            Equals(a, b) || (a != null && b != null && Convert.ToString(a) == Convert.ToString(b));
    }

    /// <summary>A text box whose EditValue is its text.</summary>
    public class TextEdit : TextBox
    {
        object lastValue;
        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        protected TextEdit(RepositoryItemTextEdit properties)
        {
            PropertiesCore = properties;
            properties.Changed += (s, e) => OnPropertiesChanged();
        }
        internal RepositoryItemTextEdit PropertiesCore { get; }
        public RepositoryItemTextEdit Properties => PropertiesCore;
        public event EventHandler EditValueChanged;
        public object MenuManager { get; set; }
        public object StyleController { get; set; }
        public SuperToolTip SuperTip { get; set; }

        public virtual object EditValue
        {
            get => Text;
            set => Text = value is DateTime || value is IFormattable ? PropertiesCore.DisplayFormat.GetDisplayText(value) : Convert.ToString(value);
        }

        protected virtual void OnPropertiesChanged()
        {
            ReadOnly = PropertiesCore.ReadOnly;
        }

        protected void CheckEditValue()
        {
            object value = EditValue;
            if (EditorHelper.SameValue(value, lastValue)) return;
            lastValue = value;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); CheckEditValue(); }
        protected override void OnCreateControl()
        {
            PropertiesCore.Appearance.ApplyTo(this);
            EditorHelper.SetToolTip(this, SuperTip);
            base.OnCreateControl();
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemMemoEdit()) { Multiline = true; ScrollBars = ScrollBars.Vertical; AcceptsReturn = true; }
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)PropertiesCore;
    }

    /// <summary>A text box with a button on its right; a click on the button is a click on the editor.</summary>
    public class ButtonEdit : TextEdit
    {
        readonly Button button = new Button { Dock = DockStyle.Right, Width = 20, Text = "…", Cursor = Cursors.Default };
        public ButtonEdit() : this(new RepositoryItemButtonEdit()) { }
        protected ButtonEdit(RepositoryItemButtonEdit properties) : base(properties)
        {
            Controls.Add(button);
            button.Click += (s, e) => OnButtonClick();
        }
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)PropertiesCore;
        protected virtual void OnButtonClick() => OnClick(EventArgs.Empty);
        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (Properties.TextEditStyle != TextEditStyles.Standard) ReadOnly = true;
        }
    }

    /// <summary>A date picker; EditValue is the DateTime, or null while the editor is empty.</summary>
    public class DateEdit : DateTimePicker
    {
        bool empty = true;
        object lastValue;
        public DateEdit()
        {
            Properties.Changed += (s, e) => ApplyFormat();
            ApplyFormat();
        }
        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();
        public event EventHandler EditValueChanged;
        public object MenuManager { get; set; }
        public object StyleController { get; set; }

        public object EditValue
        {
            get => empty ? null : (object)Value;
            set
            {
                empty = value == null || value == DBNull.Value || (value is string s && s.Length == 0)
                    || Convert.ToDateTime(value) < MinimumDateTime;
                if (!empty) Value = Convert.ToDateTime(value);
                ApplyFormat();
                CheckEditValue();
            }
        }

        /// <summary>The date, DateTime.MinValue while empty.</summary>
        public DateTime DateTime { get => empty ? DateTime.MinValue : Value; set => EditValue = value; }

        public override string Text { get => empty ? "" : Value.ToString(CustomFormat); set => EditValue = string.IsNullOrEmpty(value) ? null : (object)DateTime.Parse(value); }

        void ApplyFormat()
        {
            string mask = Properties.Mask.EditMask;
            if (!string.IsNullOrEmpty(Properties.DisplayFormat.FormatString)) mask = Properties.DisplayFormat.FormatString;
            Format = DateTimePickerFormat.Custom;
            CustomFormat = empty ? " " : (string.IsNullOrEmpty(mask) || mask.Length == 1 ? "dd/MM/yyyy" : mask);
            if (Properties.MinValue > DateTimePicker.MinimumDateTime) MinDate = Properties.MinValue;
            if (Properties.MaxValue > DateTimePicker.MinimumDateTime) MaxDate = Properties.MaxValue;
        }

        void CheckEditValue()
        {
            object value = EditValue;
            if (Equals(value, lastValue)) return;
            lastValue = value;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnValueChanged(EventArgs e)
        {
            if (empty) { empty = false; ApplyFormat(); }
            base.OnValueChanged(e);
            CheckEditValue();
        }
    }

    /// <summary>A numeric up-down; EditValue and Value are its number.</summary>
    public class SpinEdit : NumericUpDown
    {
        object lastValue;
        public SpinEdit()
        {
            Maximum = decimal.MaxValue; Minimum = decimal.MinValue;
            Properties.Changed += (s, e) => ApplyProperties();
        }
        public RepositoryItemSpinEdit Properties { get; } = new RepositoryItemSpinEdit();
        public event EventHandler EditValueChanged;
        public object MenuManager { get; set; }
        public object StyleController { get; set; }
        public object EditValue { get => Value; set => Value = value == null || value == DBNull.Value ? 0 : Convert.ToDecimal(value); }

        void ApplyProperties()
        {
            if (Properties.MaxValue > Properties.MinValue) { Maximum = Properties.MaxValue; Minimum = Properties.MinValue; }
            DecimalPlaces = Properties.IsFloatValue ? 2 : 0;
            ReadOnly = Properties.ReadOnly;
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (EditorHelper.SameValue(Value, lastValue)) return;
            lastValue = Value;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A combo box listing Properties.Items; EditValue is the chosen item (or the typed text).</summary>
    public class ComboBoxEdit : ComboBox
    {
        object lastValue;
        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }
        protected ComboBoxEdit(RepositoryItemComboBox properties)
        {
            PropertiesCore = properties;
            properties.Changed += (s, e) => SyncItems();
        }
        internal RepositoryItemComboBox PropertiesCore { get; }
        public RepositoryItemComboBox Properties => PropertiesCore;
        public event EventHandler EditValueChanged;
        public object MenuManager { get; set; }
        public object StyleController { get; set; }

        public object EditValue
        {
            get => SelectedIndex >= 0 ? SelectedItem : (string.IsNullOrEmpty(Text) ? null : Text);
            set
            {
                int index = value == null ? -1 : Items.IndexOf(value);
                if (index < 0 && value != null) index = Items.Cast<object>().ToList().FindIndex(i => EditorHelper.SameValue(i, value));
                SelectedIndex = index;
                if (index < 0 && DropDownStyle != ComboBoxStyle.DropDownList) Text = Convert.ToString(value);
                CheckEditValue();
            }
        }

        public void ShowPopup() => DroppedDown = true;

        void SyncItems()
        {
            object value = EditValue;
            DropDownStyle = PropertiesCore.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (!Items.Cast<object>().SequenceEqual(PropertiesCore.Items))
            {
                BeginUpdate();
                Items.Clear();
                Items.AddRange(PropertiesCore.Items.ToArray());
                EndUpdate();
                if (value != null) EditValue = value;
            }
        }

        void CheckEditValue()
        {
            object value = EditValue;
            if (EditorHelper.SameValue(value, lastValue)) return;
            lastValue = value;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnSelectedIndexChanged(EventArgs e) { base.OnSelectedIndexChanged(e); CheckEditValue(); }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); CheckEditValue(); }
        protected override void OnKeyPress(KeyPressEventArgs e) { e.Handled = PropertiesCore.ReadOnly; base.OnKeyPress(e); }
        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            if (PropertiesCore.ReadOnly && PropertiesCore.AllowDropDownWhenReadOnly != DefaultBoolean.True) BeginInvoke(new Action(() => DroppedDown = false));
        }
        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            if (PropertiesCore.ReadOnly) { SelectedItem = lastValue; return; }
            base.OnSelectionChangeCommitted(e);
        }
    }

    /// <summary>A combo box listing the rows of Properties.DataSource by DisplayMember; EditValue is
    /// the chosen row's ValueMember.</summary>
    public class LookUpEdit : ComboBox
    {
        object editValue, lastValue;
        bool filling;

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties.Changed += (s, e) => Fill();
        }
        public RepositoryItemLookUpEdit Properties { get; } = new RepositoryItemLookUpEdit();
        public event EventHandler EditValueChanged;
        public event LookUpEditAutoSuggestEventHandler AutoSuggest;
        public object MenuManager { get; set; }
        public object StyleController { get; set; }

        class Entry
        {
            public object Row, Value;
            public string Text;
            public override string ToString() => Text;
        }

        public object EditValue
        {
            get => editValue;
            set
            {
                editValue = value == DBNull.Value ? null : value;
                filling = true;
                SelectedIndex = Items.Cast<Entry>().ToList().FindIndex(i => editValue != null && EditorHelper.SameValue(i.Value, editValue));
                filling = false;
                CheckEditValue();
            }
        }

        /// <summary>The position of the chosen row in the list, -1 for none.</summary>
        public int ItemIndex { get => SelectedIndex; set { SelectedIndex = value; } }

        /// <summary>The chosen row of the data source (a DataRowView for a table), null for none.</summary>
        public object GetSelectedDataRow() => (SelectedItem as Entry)?.Row;

        public void ShowPopup() => DroppedDown = true;

        void Fill()
        {
            DropDownStyle = Properties.SearchMode == SearchMode.AutoSuggest ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            filling = true;
            BeginUpdate();
            Items.Clear();
            foreach (object row in Properties.GetRows())
                Items.Add(new Entry { Row = row, Value = Properties.GetValue(row), Text = Properties.GetDisplayText(row) });
            EndUpdate();
            filling = false;
            EditValue = editValue;
        }

        void CheckEditValue()
        {
            if (EditorHelper.SameValue(editValue, lastValue)) return;
            lastValue = editValue;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (filling) return;
            editValue = (SelectedItem as Entry)?.Value;
            CheckEditValue();
        }

        protected override async void OnTextUpdate(EventArgs e)
        {
            base.OnTextUpdate(e);
            if (Properties.SearchMode != SearchMode.AutoSuggest || AutoSuggest == null) return;
            var args = new LookUpEditAutoSuggestEventArgs(Text);
            AutoSuggest(this, args);
            if (args.QuerySuggestions == null) return;
            string typed = Text;
            Properties.DataSource = await args.QuerySuggestions;
            Text = typed;
            SelectionStart = typed.Length;
            DroppedDown = Items.Count > 0;
        }

        protected override void OnKeyPress(KeyPressEventArgs e) { e.Handled = Properties.ReadOnly; base.OnKeyPress(e); }
    }

    /// <summary>A read-only text showing the checked items of Properties.Items; its button opens the
    /// list to check them. EditValue is the checked values joined by ", ".</summary>
    public class CheckedComboBoxEdit : ButtonEdit
    {
        bool syncing;
        public CheckedComboBoxEdit() : base(new RepositoryItemCheckedComboBoxEdit())
        {
            ReadOnly = true;
            BackColor = SystemColors.Window;
            Properties.Changed += (s, e) => { if (!syncing) SyncText(); };
        }
        public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)PropertiesCore;

        public override object EditValue
        {
            get => Properties.GetCheckedItems();
            set
            {
                var values = Convert.ToString(value).Split(Properties.SeparatorChar).Select(v => v.Trim()).ToList();
                syncing = true;
                foreach (var item in Properties.Items)
                    item.CheckState = values.Contains(Convert.ToString(item.Value)) ? CheckState.Checked : CheckState.Unchecked;
                syncing = false;
                SyncText();
            }
        }

        public void CheckAll()
        {
            syncing = true;
            foreach (var item in Properties.Items) item.CheckState = CheckState.Checked;
            syncing = false;
            SyncText();
        }

        void SyncText() =>
            Text = string.Join(Properties.SeparatorChar + " ", Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.ToString()));

        protected override void OnPropertiesChanged() { }

        protected override void OnButtonClick()
        {
            var list = new CheckedListBox { CheckOnClick = true, BorderStyle = System.Windows.Forms.BorderStyle.None, IntegralHeight = false };
            foreach (var item in Properties.Items) list.Items.Add(item, item.CheckState == CheckState.Checked);
            list.ItemCheck += (s, e) =>
            {
                if (!Properties.Items[e.Index].Enabled) { e.NewValue = e.CurrentValue; return; }
                Properties.Items[e.Index].CheckState = e.NewValue;
            };
            list.Size = new Size(Math.Max(Width, 120), Math.Min(Properties.Items.Count, 12) * list.ItemHeight + 6);
            var drop = new ToolStripDropDown { Padding = Padding.Empty };
            drop.Items.Add(new ToolStripControlHost(list) { Margin = Padding.Empty, AutoSize = false, Size = list.Size });
            drop.Show(this, new Point(0, Height));
            base.OnButtonClick();
        }
    }

    /// <summary>Message boxes with the look of the suite: a MessageBox.</summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);
    }

    /// <summary>Shows a control in a modal dialog with the given buttons.</summary>
    public static class XtraDialog
    {
        public static DialogResult Show(Control content, string caption, MessageBoxButtons buttons)
        {
            using (var form = new XtraForm { Text = caption, StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false })
            {
                var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
                foreach (DialogResult result in DialogButtons(buttons).Reverse())
                    bar.Controls.Add(new Button { Text = result.ToString(), DialogResult = result });
                content.Dock = DockStyle.Fill;
                form.ClientSize = new Size(Math.Max(content.Width, 200), content.Height + 40);
                form.Controls.Add(content);
                form.Controls.Add(bar);
                return form.ShowDialog();
            }
        }

        static DialogResult[] DialogButtons(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                default: return new[] { DialogResult.OK };
            }
        }
    }

    public class XtraInputBoxArgs
    {
        public string Caption { get; set; } = "";
        public string Prompt { get; set; } = "";
        public Control Editor { get; set; }
    }

    /// <summary>Asks for one value in a dialog with a prompt and an editor (a text box unless the
    /// arguments give one); returns the editor's value, or null when cancelled.</summary>
    public static class XtraInputBox
    {
        public static object Show(XtraInputBoxArgs args)
        {
            Control editor = args.Editor ?? new TextEdit();
            var panel = new Panel { Size = new Size(300, 60) };
            panel.Controls.Add(new Label { Text = args.Prompt, Location = new Point(8, 8), AutoSize = true });
            editor.Location = new Point(8, 30);
            editor.Width = 280;
            panel.Controls.Add(editor);
            if (XtraDialog.Show(panel, args.Caption, MessageBoxButtons.OKCancel) != DialogResult.OK) return null;
            switch (editor)
            {
                case DateEdit date: return date.EditValue;
                case TextEdit text: return text.EditValue;
                case ComboBoxEdit combo: return combo.EditValue;
                case LookUpEdit lookUp: return lookUp.EditValue;
                default: return editor.Text;
            }
        }
    }
}
