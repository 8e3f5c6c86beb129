using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Controls
{
    /// <summary>
    /// Moves through the pages of a search: first, previous, "page of total", next, last. Moving
    /// raises PageChanged with the new page; setting the page from code does not.
    /// </summary>
    public class CTRL_Paginacion : XtraUserControl
    {
        private int page = 1;
        private int totalPages = 1;
        private readonly LabelControl PageLabel = new LabelControl { AutoSize = false, Width = 80, TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill };

        public event EventHandler<int> PageChanged;

        public CTRL_Paginacion()
        {
            var panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 5, RowCount = 1, Margin = new Padding(0) };
            panel.Controls.Add(Button("|<", () => MoveTo(1)));
            panel.Controls.Add(Button("<", () => MoveTo(page - 1)));
            panel.Controls.Add(PageLabel);
            panel.Controls.Add(Button(">", () => MoveTo(page + 1)));
            panel.Controls.Add(Button(">|", () => MoveTo(totalPages)));
            Controls.Add(panel);
            ShowPage();
        }

        public void SetPageNumber(int pageNumber)
        {
            page = pageNumber;
            ShowPage();
        }

        public int GetPageNumber()
        {
            return page;
        }

        public void SetTotalPages(int pages)
        {
            totalPages = Math.Max(1, pages);
            ShowPage();
        }

        private void MoveTo(int pageNumber)
        {
            pageNumber = Math.Max(1, Math.Min(totalPages, pageNumber));
            if (pageNumber == page)
                return;
            page = pageNumber;
            ShowPage();
            PageChanged?.Invoke(this, page);
        }

        private void ShowPage()
        {
            PageLabel.Text = string.Format("{0} de {1}", page, totalPages);
        }

        private static SimpleButton Button(string text, Action click)
        {
            var button = new SimpleButton { Text = text, Width = 30, Dock = DockStyle.Fill, Margin = new Padding(0) };
            button.Click += (s, e) => click();
            return button;
        }
    }
}
