// Stands in for the DevExpress WinForms suite (DevExpress.Spreadsheet): reads workbooks by handing
// on to ClosedXML. Rows and columns are counted from 0, as the suite counts them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;

namespace DevExpress.Spreadsheet
{
    /// <summary>A cell's value: text, number, date or logical, or empty.</summary>
    public class CellValue
    {
        readonly object value;
        internal CellValue(object value) { this.value = value is string s && s.Length == 0 ? null : value; }
        public bool IsEmpty => value == null;
        public string TextValue => value as string;
        public double NumericValue => value is double d ? d : 0;
        public override string ToString() => Convert.ToString(value) ?? "";
    }

    public class Cell
    {
        readonly IXLCell cell;
        internal Cell(IXLCell cell) { this.cell = cell; }
        public int RowIndex => cell.Address.RowNumber - 1;
        public int ColumnIndex => cell.Address.ColumnNumber - 1;
        public CellValue Value => new CellValue(cell.IsEmpty() ? null : cell.DataType == XLDataType.Text ? cell.GetString() : cell.Value);
    }

    public class CellCollection
    {
        readonly IXLWorksheet sheet;
        internal CellCollection(IXLWorksheet sheet) { this.sheet = sheet; }
        public Cell this[int rowIndex, int columnIndex] => new Cell(sheet.Cell(rowIndex + 1, columnIndex + 1));
    }

    /// <summary>A block of cells; its indexer counts from the block's top-left cell.</summary>
    public class CellRange
    {
        readonly IXLRange range;
        internal CellRange(IXLRange range) { this.range = range; }
        public int RowCount => range?.RowCount() ?? 0;
        public int ColumnCount => range?.ColumnCount() ?? 0;
        public Cell this[int rowOffset, int columnOffset] => new Cell(range.Cell(rowOffset + 1, columnOffset + 1));

        /// <summary>The cells whose text contains the given text, ignoring case.</summary>
        public IEnumerable<Cell> Search(string text) =>
            range == null ? Enumerable.Empty<Cell>() : range.CellsUsed().Where(c => c.GetFormattedString().IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0).Select(c => new Cell(c)).ToList();
    }

    public class RowCollection
    {
        readonly IXLWorksheet sheet;
        internal RowCollection(IXLWorksheet sheet) { this.sheet = sheet; }
        /// <summary>The index of the last row holding data, -1 for an empty sheet.</summary>
        public int LastUsedIndex => (sheet.LastRowUsed()?.RowNumber() ?? 0) - 1;
    }

    public class Worksheet
    {
        readonly IXLWorksheet sheet;
        internal Worksheet(IXLWorksheet sheet) { this.sheet = sheet; Cells = new CellCollection(sheet); }
        public string Name => sheet.Name;
        public CellCollection Cells { get; }
        public RowCollection Rows => new RowCollection(sheet);
        public CellRange GetUsedRange() => new CellRange(sheet.RangeUsed());
    }

    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        readonly List<Worksheet> sheets;
        internal WorksheetCollection(IEnumerable<Worksheet> sheets) { this.sheets = sheets.ToList(); }
        public int Count => sheets.Count;
        public Worksheet this[int index] => sheets[index];
        public IEnumerator<Worksheet> GetEnumerator() => sheets.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Workbook : IDisposable
    {
        XLWorkbook book;
        public WorksheetCollection Worksheets { get; private set; } = new WorksheetCollection(new Worksheet[0]);

        public bool LoadDocument(string fileName)
        {
            book?.Dispose();
            book = new XLWorkbook(fileName);
            Worksheets = new WorksheetCollection(book.Worksheets.Select(s => new Worksheet(s)));
            return true;
        }

        public void Dispose() => book?.Dispose();
    }
}
