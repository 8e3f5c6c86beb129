/*
 * Shows RFC and business-name records in a read-only grid and lets the user add, edit or delete
 * them through CLS_ConfigBusquedaAvanzada_Gr_BAL. The ribbon buttons reveal a hidden capture
 * panel, and that panel's caption ("Captura" or "Edicion") is the mode that
 * AceptarsimpleButton_Click switches on. While the panel is shown, the grid and the ribbon buttons
 * are disabled. Cancel, which Accept also triggers, hides the panel again and re-enables the grid
 * and Agregar. Edit and Delete turn on only after a grid cell is clicked.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.MINETRA.Satelites.JaldeTec.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.JaldeTec.EntityObjects;
using DevExpress.XtraGrid.Views.Grid;

namespace DrataNo.Forms
{
    public partial class xGRC110010 : eBookGeneralRibbonForm
    {
        #region "Constructors"

        public xGRC110010()
        {
            InitializeComponent();
        }

        #endregion "Constructors"

        #region Properties

        public string FormatOutput
        {
            get;
            set;
        }

        #endregion Properties

        #region "Methods"

        private void LoadFields()
        {
        }

        private void LoadOutputFormat()
        {
        }

        #endregion "Methods"

        #region "User Events"

        private void AceptarBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }

        private void FieldsListBoxControl_DoubleClick(object sender, EventArgs e)
        {
        }

        #endregion "User Events"

        /// <summary>
        /// Starts in browse mode with Edit and Delete off, since both act on a focused row, then
        /// loads the grid.
        /// </summary>
        private void xGRC110010_Load(object sender, EventArgs e)
        {
            AgregarBarButtonItem.Enabled = true;
            EditarbarButtonItem1.Enabled = false;
            EliminarbarButtonItem1.Enabled = false;
            refresgrid();
        }

        /// <summary>
        /// This is the only place Edit and Delete are turned on. They stay on until Add, Edit or
        /// Delete turns them off.
        /// </summary>
        private void gridView2_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            EditarbarButtonItem1.Enabled = true;
            EliminarbarButtonItem1.Enabled = true;
        }


        /// <summary>
        /// Each call creates a new business-layer object and rebinds the grid. The grid columns'
        /// FieldNames NUM_DOC, RFC and RAZONSOCIAL must match the columns of the returned data.
        /// </summary>
        public void refresgrid()
        {
            var bussLayer = new CLS_ConfigBusquedaAvanzada_Gr_BAL();
            gridControl1.DataSource = bussLayer.GetDTRFCS();
        }

        public void getRow()
        {

            // A negative handle means no data row is focused, for example when the grid is empty.
            // In that case the editors keep their current text.
            if (gridView2.FocusedRowHandle >= 0)
            {            
                // The key goes into the hidden IDtextEdit so that Accept can parse it back in edit
                // mode.
                IDtextEdit.Text = gridView2.GetRowCellValue(gridView2.FocusedRowHandle, gridView2.Columns["NUM_DOC"]).ToString();
                RFCtextEdit.Text = gridView2.GetRowCellValue(gridView2.FocusedRowHandle, gridView2.Columns["RFC"]).ToString();
                RAZONSOCIALtextEdit.Text = gridView2.GetRowCellValue(gridView2.FocusedRowHandle, gridView2.Columns["RAZONSOCIAL"]).ToString();
            }
        }

        private void gridControl1_Click(object sender, EventArgs e)
        {
                
        }

        private void gridView2_Click(object sender, EventArgs e)
        {
        
        }

        /// <summary>
        /// "Edicion" is the caption Accept checks. The grid is disabled so the focused row cannot
        /// change while the fields are being edited.
        /// </summary>
        private void EditarbarButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            getRow();
            CapturagroupControl1.Text = "Edicion";
            AgregarBarButtonItem.Enabled = false;
            EditarbarButtonItem1.Enabled = false;
            EliminarbarButtonItem1.Enabled = false;
            CapturalayoutControlItem.Visibility = LayoutVisibility.Always;
            gridControl1.Enabled = false;
        }

        private void EliminarbarButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (MessageBox.Show("Desea eliminar el registro?", "Informacion", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                var bussLayer = new CLS_ConfigBusquedaAvanzada_Gr_BAL();
                // Deletes whatever row is focused, parsing its NUM_DOC value as an int.
                var xid = Convert.ToInt32(gridView2.GetRowCellValue(gridView2.FocusedRowHandle, gridView2.Columns["NUM_DOC"]).ToString());
                bussLayer.Delete(xid);
                 refresgrid();
                // Turned off again because the focused row after the refresh is not one the user
                // chose.
                EditarbarButtonItem1.Enabled = false;
                EliminarbarButtonItem1.Enabled = false;
            }


        }

        private void AgregarBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // "Captura" selects insert mode. The hidden ID is cleared along with the visible
            // fields.
            CapturagroupControl1.Text = "Captura";
            IDtextEdit.Text = "";
            RFCtextEdit.Text = "";
            RAZONSOCIALtextEdit.Text = "";
            AgregarBarButtonItem.Enabled = false;
            EditarbarButtonItem1.Enabled = false;
            EliminarbarButtonItem1.Enabled = false;
            CapturalayoutControlItem.Visibility = LayoutVisibility.Always;
            gridControl1.Enabled = false;
        }

        /// <summary>
        /// Builds one entity from the editors and sends it to Save in both modes. Only Id differs:
        /// 0 for a new record, or the parsed hidden ID when editing, so a row with NUM_DOC 7 is
        /// saved with Id 7.
        /// </summary>
        private void AceptarsimpleButton_Click(object sender, EventArgs e)
        {
            var obEntity = new CLS_ConfigBusquedaAvanzada_Gr_Info();
            var srvBussLayer = new CLS_ConfigBusquedaAvanzada_Gr_BAL();
            obEntity.RFC = RFCtextEdit.Text;
            obEntity.RAZONSOCIAL = RAZONSOCIALtextEdit.Text;


            // Compares the caption exactly. Any other caption saves nothing but still runs the
            // reset below.
            switch (CapturagroupControl1.Text)
            {
                case "Captura":
                    obEntity.Id = 0;
                    // Only RFC is checked; an empty business name is accepted.
                    if (!string.IsNullOrEmpty(RFCtextEdit.Text))
                    {                       
                        srvBussLayer.Save(obEntity);
                    }
                    else
                    {
                        MessageBox.Show("El Campo RFC no debe estar vacio.", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    break;

                case "Edicion":
                    obEntity.Id = Convert.ToInt32(IDtextEdit.Text);
                    if (!string.IsNullOrEmpty(RFCtextEdit.Text))
                    {
                        if (MessageBox.Show("Desea Modificar el registro?", "Informacion", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        {
                            srvBussLayer.Save(obEntity);
                        }
                    }
                    else 
                    {
                        MessageBox.Show("El Campo RFC no debe estar vacio.", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }


                    break;
            }

            // Runs whether or not anything was saved. After an empty-RFC warning or a declined
            // edit, the typed text is cleared and the panel closes.
            refresgrid();
            CapturagroupControl1.Text = "Captura";
            IDtextEdit.Text = "";
            RFCtextEdit.Text = "";
            RAZONSOCIALtextEdit.Text = "";
            // Reuses the Cancel handler to hide the panel and re-enable the grid and Agregar.
            CancelarsimpleButton.PerformClick();
        }

        /// <summary>
        /// Leaves Edit and Delete off, so the user must click a row again before using them.
        /// </summary>
        private void CancelarsimpleButton_Click(object sender, EventArgs e)
        {
            AgregarBarButtonItem.Enabled = true;
            CapturalayoutControlItem.Visibility = LayoutVisibility.Never;
            gridControl1.Enabled = true;

        }



    }
}
