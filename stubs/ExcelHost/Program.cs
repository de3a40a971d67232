// Start program that plays Excel's part, and no more: it opens Book1 with Sheet1, loads the
// add-in, and shows the add-in's ribbon over a grid of Sheet1 whose cells the user types into.
// Selecting a cell raises the application's SheetSelectionChange.
using System;
using System.Linq;
using System.Windows.Forms;
using Excel2AccessAddIn;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelHost
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Excel.Application excel = new Excel.Application();
            ThisAddIn.Startup(excel);
            Application.Run(new HostForm(excel));
        }
    }

    class HostForm : Form
    {
        private readonly Excel.Worksheet sheet;
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };

        public HostForm(Excel.Application excel)
        {
            foreach (Excel.Worksheet item in excel.ActiveWorkbook.Worksheets) { sheet = item; break; }
            Text = excel.ActiveWorkbook.Name + " - " + sheet.Name;
            ClientSize = new System.Drawing.Size(1080, 600);
            for (char column = 'A'; column <= 'J'; column++) grid.Columns.Add(column.ToString(), column.ToString());
            grid.Rows.Add(30);
            for (int row = 0; row < 30; row++) grid.Rows[row].HeaderCell.Value = (row + 1).ToString();
            grid.RowHeadersWidth = 60;
            grid.CellEndEdit += (sender, e) => sheet.Cells[e.RowIndex + 1, e.ColumnIndex + 1] = grid[e.ColumnIndex, e.RowIndex].Value;
            grid.CellClick += (sender, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0) ((Excel.Range)sheet.Cells[e.RowIndex + 1, e.ColumnIndex + 1]).Select();
            };
            // Under Mono a modal form that hides itself (MasterForm while a cell is picked) ends
            // its ShowDialog but leaves this window disabled: it is enabled again once no other
            // form shows.
            Application.Idle += (sender, e) =>
            {
                if (!Enabled && !Application.OpenForms.Cast<Form>().Any(form => form != this && form.Visible)) Enabled = true;
            };
            Controls.Add(grid);
            Controls.Add(new Ribbon { Dock = DockStyle.Top });
        }
    }
}
