// Stands in for the DevExpress WinForms suite (DevExpress.XtraScheduler.UI): a combo box of the
// twelve month names; Month is the chosen month (1-12), 0 while none is chosen.
using System.Globalization;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraScheduler.UI
{
    public class MonthEdit : ComboBoxEdit
    {
        public MonthEdit()
        {
            Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            Properties.Items.AddRange(CultureInfo.CurrentCulture.DateTimeFormat.MonthNames.Take(12).Cast<object>().ToArray());
        }
        public int Month { get => SelectedIndex + 1; set => SelectedIndex = value - 1; }
    }
}
