/*
 * Holds the search filter bar whose editors the hosting screen reads directly through public
 * fields. On load it presets year, month and date range from the current clock; the three radio
 * buttons then show either the year and month editors, the date range editors, or neither.
 * Validating handlers put back default checks when a checked list is left empty. Auto-suggest
 * typing in the five lookup editors is relayed to host events so the host supplies the
 * suggestions. The host must call UpdateUserPermissions to enable the origin items, since the
 * payroll receipts item starts disabled.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LORVAVEX.PROCNASA.Classes;
using System;
using System.Windows.Forms;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Controls
{
    public partial class SearchFilters : XtraUserControl
    {
        public event EventHandler<LookUpEditAutoSuggestEventArgs> AutoSuggest;
        /// <summary>
        /// Raised for each AutoSuggest of the matching lookup editor; the host fills the suggestion
        /// source from these five events.
        /// </summary>
        public event EventHandler<LookUpEditAutoSuggestEventArgs> UUIDLookUpEditAutoSuggest;
        public event EventHandler<LookUpEditAutoSuggestEventArgs> RFCReceptorLookUpEditAutoSuggest;
        public event EventHandler<LookUpEditAutoSuggestEventArgs> RFCEmisorLookUpEditAutoSuggest;
        public event EventHandler<LookUpEditAutoSuggestEventArgs> SerieLookUpEditAutoSuggest;
        public event EventHandler<LookUpEditAutoSuggestEventArgs> FolioLookUpEditAutoSuggest;

        private bool bEnableEvents = true;

        public SearchFilters()
        {
            InitializeComponent();
            // Handled on Load rather than in the constructor, so the current date is applied after
            // InitializeComponent has set the designer defaults.
            this.Load += new EventHandler(xANC780010_Load);
        }

        private void xANC780010_Load(object sender, EventArgs e)
        {
            loadActualDate();
        }

        /// <summary>
        /// CheckedChanged fires on both the button being selected and the one being cleared; the
        /// Checked guard lets only the newly selected button change visibility.
        /// </summary>
        private void AñoyMesRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (AñoyMesRadioButton.Checked)
            {
                MesLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                AñoLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

                FechaInicialLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                FechaFinalLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }
        private void FechasRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (FechasRadioButton.Checked)
            {
                FechaInicialLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                FechaFinalLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

                AñoLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                MesLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }
        /// <summary>
        /// Hides all four date editors, so neither year and month nor a date range is shown.
        /// </summary>
        private void SinespecificarRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (SinespecificarRadioButton.Checked)
            {
                FechaInicialLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                FechaFinalLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

                AñoLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                MesLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        private void EstatusCheckedComboBoxEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // GetCheckedItems returns the checked items joined into one string; with nothing
            // checked it is blank, which IsNullOrWhiteSpace catches.
            string str = (string)EstatusCheckedComboBoxEdit.Properties.GetCheckedItems();
            if (string.IsNullOrWhiteSpace(str))
            {
                // Puts back the first item, Vigente, which is also the designer default; e.Cancel
                // stays false so focus still moves on.
                EstatusCheckedComboBoxEdit.Properties.Items[0].CheckState = CheckState.Checked;
            }
        }

        private void OrigenCheckedComboBoxEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string str = (string)OrigenCheckedComboBoxEdit.Properties.GetCheckedItems();
            if (string.IsNullOrWhiteSpace(str))
            {
                // Checks the first two items, Clientes and Proveedores, and leaves the payroll
                // receipts item as it is.
                OrigenCheckedComboBoxEdit.Properties.Items[0].CheckState = CheckState.Checked;
                OrigenCheckedComboBoxEdit.Properties.Items[1].CheckState = CheckState.Checked;
            }
        }

        private void TipoCheckedComboBoxEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string str = (string)TipoCheckedComboBoxEdit.Properties.GetCheckedItems();
            if (string.IsNullOrWhiteSpace(str))
            {
                // Restores all four types, matching the designer default of every item checked.
                TipoCheckedComboBoxEdit.Properties.Items[0].CheckState = CheckState.Checked;
                TipoCheckedComboBoxEdit.Properties.Items[1].CheckState = CheckState.Checked;
                TipoCheckedComboBoxEdit.Properties.Items[2].CheckState = CheckState.Checked;
                TipoCheckedComboBoxEdit.Properties.Items[3].CheckState = CheckState.Checked;
            }
        }

        private void UUIDLookUpEdit_AutoSuggest(object sender, DevExpress.XtraEditors.Controls.LookUpEditAutoSuggestEventArgs e)
        {
            // Passes sender and args on unchanged, so whatever the host sets in e is what the
            // editor uses; with no subscriber nothing happens.
            UUIDLookUpEditAutoSuggest?.Invoke(sender, e);
        }

        private void RFCReceptorLookUpEdit_AutoSuggest(object sender, LookUpEditAutoSuggestEventArgs e)
        {
            RFCReceptorLookUpEditAutoSuggest?.Invoke(sender, e);
        }

        private void SerieLookUpEdit_AutoSuggest(object sender, LookUpEditAutoSuggestEventArgs e)
        {
            SerieLookUpEditAutoSuggest?.Invoke(sender, e);
        }

        private void FolioLookUpEdit_AutoSuggest(object sender, LookUpEditAutoSuggestEventArgs e)
        {
            FolioLookUpEditAutoSuggest?.Invoke(sender, e);
        }

        private void RFCEmisorLookUpEdit_AutoSuggest(object sender, LookUpEditAutoSuggestEventArgs e)
        {
            RFCEmisorLookUpEditAutoSuggest?.Invoke(sender, e);
        }

        private void loadActualDate()
        {
            bEnableEvents = true;

            //Obtenemos la fecha actual
            AñoSpinEdit.EditValue = DateTime.Now.Year;
            // Month is 1 to 12 and the twelve items are indexed 0 to 11; in March, Month 3 checks
            // Items[2]. Other months already checked stay checked.
            MesCheckedComboBoxEdit.Properties.Items[DateTime.Now.Month - 1].CheckState = CheckState.Checked;

            // Default range runs from the first day of the current month to now, e.g. the 1st at
            // midnight through the present time.
            FechaInicialDateEdit.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            FechaFinalDateEdit.DateTime = DateTime.Now;

            // Deshabilitar los eventos de los controles
            bEnableEvents = false;
        }

        public void UpdateUserPermissions(CLS_PERMISOS permissions, string Modulo)
        {
            // Invoke is synchronous, so a call from a worker thread waits until the UI thread has
            // applied the changes.
            if (this.OrigenCheckedComboBoxEdit.InvokeRequired)
                this.OrigenCheckedComboBoxEdit.Invoke(new Action(() => UpdateUserPermissions_(permissions, Modulo)));
            else
                UpdateUserPermissions_(permissions, Modulo);
        }

        private void UpdateUserPermissions_(CLS_PERMISOS permissions, string Modulo)
        {
            // The comparison is exact and case-sensitive; any other module string changes nothing.
            if (Modulo == "AuditaNET")
            {
                if (permissions != null)
                {
                    // A granted permission enables and checks its origin item; a missing one never
                    // disables or unchecks an item already on.
                    if (permissions[0]) { OrigenCheckedComboBoxEdit.Properties.Items[0].Enabled = true; OrigenCheckedComboBoxEdit.Properties.Items[0].CheckState = CheckState.Checked; }
                    if (permissions[1]) { OrigenCheckedComboBoxEdit.Properties.Items[1].Enabled = true; OrigenCheckedComboBoxEdit.Properties.Items[1].CheckState = CheckState.Checked; }
                    if (permissions[2]) { OrigenCheckedComboBoxEdit.Properties.Items[2].Enabled = true; OrigenCheckedComboBoxEdit.Properties.Items[2].CheckState = CheckState.Checked; }
                }
            }
            if (Modulo == "Guardata")
            {
                if (permissions != null)
                {
                    // For this module the permission indices are shifted: indices 2, 3 and 4 map
                    // to items 0, 1 and 2.
                    if (permissions[2]) { OrigenCheckedComboBoxEdit.Properties.Items[0].Enabled = true; OrigenCheckedComboBoxEdit.Properties.Items[0].CheckState = CheckState.Checked; }
                    if (permissions[3]) { OrigenCheckedComboBoxEdit.Properties.Items[1].Enabled = true; OrigenCheckedComboBoxEdit.Properties.Items[1].CheckState = CheckState.Checked; }
                    if (permissions[4]) { OrigenCheckedComboBoxEdit.Properties.Items[2].Enabled = true; OrigenCheckedComboBoxEdit.Properties.Items[2].CheckState = CheckState.Checked; }
                }
            }
        }
    }
}
