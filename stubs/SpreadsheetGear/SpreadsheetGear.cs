// Stands in for SpreadsheetGear (the workbook engine): a new workbook with its first sheet, sheets
// added and named, a table copied in from a cell (its column names as the header row), columns
// fitted to their contents, and the workbook saved. The work is handed on to ClosedXML; a workbook
// saved as Excel8 (.xls) holds the Open XML workbook, which Excel and ClosedXML open.
using System.Data;
using System.IO;
using ClosedXML.Excel;
using SpreadsheetGear.Data;

namespace SpreadsheetGear.Data
{
    [System.Flags]
    public enum SetDataFlags { None = 0, AllText = 1, NoColumnHeaders = 2 }
}

namespace SpreadsheetGear
{
    public enum FileFormat { Excel8, OpenXMLWorkbook }

    public static class Factory
    {
        public static IWorkbook GetWorkbook() => new Workbook();
    }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }
        void SaveAs(string fileName, FileFormat fileFormat);
        void Close();
    }

    public interface IWorksheets
    {
        IWorksheet this[int index] { get; }
        IWorksheet Add();
    }

    public interface IWorksheet
    {
        string Name { get; set; }
        IRange Cells { get; }
        IRange UsedRange { get; }
    }

    public interface IRange
    {
        IRange this[string address] { get; }
        IRange Columns { get; }
        void AutoFit();
        void CopyFromDataTable(DataTable dataTable, SetDataFlags flags);
    }

    class Workbook : IWorkbook, IWorksheets
    {
        readonly XLWorkbook book = new XLWorkbook();

        public Workbook() { Add(); }

        public IWorksheets Worksheets => this;
        public IWorksheet this[int index] => new Worksheet(book.Worksheet(index + 1));
        public IWorksheet Add() => new Worksheet(book.Worksheets.Add("Sheet" + (book.Worksheets.Count + 1)));

        public void SaveAs(string fileName, FileFormat fileFormat)
        {
            using (var stream = new MemoryStream())
            {
                book.SaveAs(stream);
                File.WriteAllBytes(fileName, stream.ToArray());
            }
        }

        public void Close() => book.Dispose();
    }

    class Worksheet : IWorksheet
    {
        readonly IXLWorksheet sheet;
        public Worksheet(IXLWorksheet sheet) { this.sheet = sheet; }
        public string Name { get => sheet.Name; set => sheet.Name = value; }
        public IRange Cells => new Range(sheet, null);
        public IRange UsedRange => new Range(sheet, null);
    }

    class Range : IRange
    {
        readonly IXLWorksheet sheet;
        readonly IXLCell cell;
        public Range(IXLWorksheet sheet, IXLCell cell) { this.sheet = sheet; this.cell = cell; }

        public IRange this[string address] => new Range(sheet, sheet.Cell(address));
        public IRange Columns => this;
        public void AutoFit() => sheet.Columns().AdjustToContents();

        public void CopyFromDataTable(DataTable dataTable, SetDataFlags flags)
        {
            IXLCell origin = cell ?? sheet.Cell(1, 1);
            int row = 0;
            if ((flags & SetDataFlags.NoColumnHeaders) == 0)
                for (int c = 0; c < dataTable.Columns.Count; c++) origin.CellRight(c).SetValue(dataTable.Columns[c].ColumnName);
            else row = -1;
            foreach (DataRow data in dataTable.Rows)
            {
                row++;
                for (int c = 0; c < dataTable.Columns.Count; c++)
                {
                    IXLCell target = origin.CellBelow(row).CellRight(c);
                    if (data.IsNull(c)) continue;
                    if ((flags & SetDataFlags.AllText) != 0) { target.SetValue(System.Convert.ToString(data[c])); target.DataType = XLDataType.Text; }
                    else target.Value = data[c];
                }
            }
        }
    }
}
