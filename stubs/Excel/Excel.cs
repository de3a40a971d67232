// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel), which needs Excel itself.
// It holds only what the add-in and the start program call: one application with one workbook,
// sheets whose cells keep in memory what is typed or written into them, and the
// SheetSelectionChange event.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSheetVisibility { xlSheetVisible = -1, xlSheetHidden = 0, xlSheetVeryHidden = 2 }

    public enum XlCellType { xlCellTypeLastCell = 11 }

    public delegate void AppEvents_SheetSelectionChangeEventHandler(object Sh, Range Target);

    public class Application
    {
        /// <summary>
        /// Like Excel at its start, the application opens with "Book1" holding "Sheet1".
        /// </summary>
        public Application()
        {
            ActiveWorkbook = new Workbook(this, "Book1");
            ActiveWorkbook.Worksheets.Add().Name = "Sheet1";
        }

        public Workbook ActiveWorkbook { get; private set; }
        public bool ScreenUpdating { get; set; } = true;
        public bool EnableEvents { get; set; } = true;
        public string UserName { get; set; } = Environment.UserName;

        public event AppEvents_SheetSelectionChangeEventHandler SheetSelectionChange;

        internal void OnSheetSelectionChange(Worksheet sheet, Range target)
        {
            if (EnableEvents && SheetSelectionChange != null) SheetSelectionChange(sheet, target);
        }
    }

    public class Workbook
    {
        internal Workbook(Application application, string name)
        {
            Application = application;
            Name = name;
            Worksheets = new Sheets(this);
        }

        public string Name { get; private set; }
        public Application Application { get; private set; }
        public Sheets Worksheets { get; private set; }
    }

    public class Sheets : IEnumerable
    {
        private readonly Workbook workbook;
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        internal Sheets(Workbook workbook) { this.workbook = workbook; }

        public Worksheet Add()
        {
            Worksheet sheet = new Worksheet(workbook, "Sheet" + (sheets.Count + 1));
            sheets.Add(sheet);
            return sheet;
        }

        public IEnumerator GetEnumerator() { return sheets.GetEnumerator(); }
    }

    public class Worksheet
    {
        internal readonly Dictionary<Tuple<int, int>, object> values = new Dictionary<Tuple<int, int>, object>();

        internal Worksheet(Workbook workbook, string name)
        {
            Parent = workbook;
            Name = name;
        }

        public Workbook Parent { get; private set; }
        public string Name { get; set; }
        public XlSheetVisibility Visible { get; set; } = XlSheetVisibility.xlSheetVisible;
        public Range Cells { get { return new Range(this, 1, 1, 1048576, 16384); } }

        /// <summary>
        /// From A1 to the last used cell; A1 on an empty sheet.
        /// </summary>
        public Range UsedRange
        {
            get
            {
                Range last = Cells.SpecialCells(XlCellType.xlCellTypeLastCell);
                return new Range(this, 1, 1, last.Row, last.Column);
            }
        }

        /// <summary>
        /// One cell by its A1 address, with or without '$' signs: "B2" or "$B$2".
        /// </summary>
        public Range get_Range(string Cell1)
        {
            string address = Cell1.Replace("$", "").ToUpperInvariant();
            int column = 0, i = 0;
            for (; i < address.Length && char.IsLetter(address[i]); i++) column = column * 26 + address[i] - 'A' + 1;
            return new Range(this, int.Parse(address.Substring(i)), column, int.Parse(address.Substring(i)), column);
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int lastRow, lastColumn;
        private readonly bool rows;

        internal Range(Worksheet sheet, int row, int column, int lastRow, int lastColumn, bool rows = false)
        {
            this.sheet = sheet;
            Row = row;
            Column = column;
            this.lastRow = lastRow;
            this.lastColumn = lastColumn;
            this.rows = rows;
        }

        public int Row { get; private set; }
        public int Column { get; private set; }

        /// <summary>
        /// Get gives the cell at [row, column] of this range; set writes its value.
        /// </summary>
        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get { return Cell(RowIndex, ColumnIndex); }
            set { Cell(RowIndex, ColumnIndex).Value = value; }
        }

        private Range Cell(object RowIndex, object ColumnIndex)
        {
            int row = Row + Convert.ToInt32(RowIndex) - 1, column = Column + Convert.ToInt32(ColumnIndex) - 1;
            return new Range(sheet, row, column, row, column);
        }

        /// <summary>
        /// The value of the range's first cell; an empty string or null empties it.
        /// </summary>
        public dynamic Value
        {
            get
            {
                object value;
                return sheet.values.TryGetValue(Tuple.Create(Row, Column), out value) ? value : null;
            }
            set
            {
                object written = value;
                if (written == null || written as string == "") sheet.values.Remove(Tuple.Create(Row, Column));
                else sheet.values[Tuple.Create(Row, Column)] = written;
            }
        }

        public string Text { get { return Convert.ToString((object)Value) ?? ""; } }

        public Range Rows { get { return new Range(sheet, Row, Column, lastRow, lastColumn, true); } }

        public int Count { get { return (lastRow - Row + 1) * (rows ? 1 : lastColumn - Column + 1); } }

        public string Address
        {
            get
            {
                string letters = "";
                for (int column = Column; column > 0; column = (column - 1) / 26) letters = (char)('A' + (column - 1) % 26) + letters;
                return "$" + letters + "$" + Row;
            }
        }

        /// <summary>
        /// xlCellTypeLastCell: the cell at the last used row and the last used column of the sheet.
        /// </summary>
        public Range SpecialCells(XlCellType Type, object Value = null)
        {
            int row = 1, column = 1;
            foreach (Tuple<int, int> cell in sheet.values.Keys)
            {
                row = Math.Max(row, cell.Item1);
                column = Math.Max(column, cell.Item2);
            }
            return new Range(sheet, row, column, row, column);
        }

        /// <summary>
        /// Selects the range, which raises the application's SheetSelectionChange.
        /// </summary>
        public void Select()
        {
            sheet.Parent.Application.OnSheetSelectionChange(sheet, this);
        }
    }
}
