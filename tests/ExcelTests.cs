/*
 * Drives the add-in end to end inside the Excel stub. The ribbon's Link and Sync buttons open the
 * shared MasterForm and a SyncForm; a cell is picked by arming a grid row with
 * beginToCellChooseMode and then selecting a cell, which ThisAddIn's SheetSelectionChange handler
 * passes back as "Sheet:Cell" with its value. Results are read from the database rows and the
 * workbook's hidden linking sheet. xUnit makes a new instance for each test, so each starts with a
 * fresh application holding Alice in B2 and 3 in C2, and its own path, whose file Dispose deletes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Excel2AccessAddIn.Utils;
using Xunit;
using Form = System.Windows.Forms.Form;

namespace Excel2AccessAddIn.Tests
{
    public class ExcelTests : IDisposable
    {
        private const string LINKING = "Access Sync";
        private const string SYNC = "Synchronizing Excel -> Access";
        private readonly Ribbon ribbon = new Ribbon();
        private readonly Worksheet sheet;
        /// <summary>
        /// Not readonly because one test swaps it for a database with a password.
        /// </summary>
        private string path = Db.Create();

        /// <summary>
        /// Excel starts with the add-in loaded, and Sheet1 holds a customer in B2 and a quantity in C2.
        /// </summary>
        public ExcelTests()
        {
            Microsoft.Office.Interop.Excel.Application excel = new Microsoft.Office.Interop.Excel.Application();
            // Startup sets ThisAddIn's static Application, so each test's call replaces the one
            // before it.
            ThisAddIn.Startup(excel);
            sheet = GeneralUtil.getWorksheetByName(excel.ActiveWorkbook, "Sheet1");
            sheet.Cells[2, 2] = "Alice";
            sheet.Cells[2, 3] = "3";
        }

        public void Dispose()
        {
            File.Delete(path);
        }

        /// <summary>
        /// MasterForm is one shared instance, so its state can carry from one test to the next.
        /// </summary>
        private static Form Linking { get { return MasterForm.Instance; } }

        private void Link() { ribbon.Items[0].PerformClick(); }

        /// <summary>
        /// Cancels the linking form. Closing it instead would change how Mono ends its later dialogs.
        /// </summary>
        private static void Dismiss() { Ui.Form(LINKING).DialogResult = DialogResult.Cancel; }

        private void Sync() { ribbon.Items[1].PerformClick(); }

        /// <summary>
        /// In the linking form: choose the database and its Orders table.
        /// </summary>
        private void Choose()
        {
            ComboBox paths = Ui.Get<ComboBox>(Ui.Form(LINKING), "cmbAccessPath");
            paths.SelectedIndex = paths.Items.Add(path);
            Ui.Get<ComboBox>(Linking, "cmbTables").SelectedIndex = 0;
        }

        private DataGridView Grid { get { return Ui.Get<DataGridView>(Linking, "dGrid"); } }

        private void Import(bool preferInserts = false)
        {
            Ui.Get<CheckBox>(Linking, "chkPrefInserts").Checked = preferInserts;
            Ui.Get<Button>(Linking, "btnLinking").PerformClick();
        }

        /// <summary>
        /// Links B2 to Customer and C2 to Quantity and imports: the box that says how it went closes.
        /// A database with a password is given it when it asks.
        /// </summary>
        private void LinkAndImport(bool preferInserts, string box, string password = null)
        {
            // Grid row 1 is Customer, so it is armed first and the next selection, B2, fills it;
            // the password step does nothing when none is given.
            Ui.Run(Link, Choose, () => { if (password != null) Ui.Answer(password); }, () => MasterForm.Instance.beginToCellChooseMode(1));
            // Selecting B2 ends the first pick, then row 2, Quantity, is armed for C2.
            Ui.Run(() => sheet.get_Range("B2").Select(), () => MasterForm.Instance.beginToCellChooseMode(2));
            // After the result box the linking form is cancelled if it is still visible, so the
            // next Link starts from a closed form.
            Ui.Run(() => sheet.get_Range("C2").Select(), () => Import(preferInserts), () => Ui.Close(box), () => { if (Linking.Visible) Dismiss(); });
        }

        private Worksheet LinkingSheet { get { return GeneralUtil.getLinkingSheet(sheet.Parent); } }

        [Fact]
        public void The_ribbon_offers_Link_and_Sync_and_Link_opens_the_linking_form()
        {
            Assert.Equal("Link", ribbon.Items[0].Text);
            Assert.Equal("Sync", ribbon.Items[1].Text);
            Ui.Run(Link, Dismiss);
        }

        [Fact]
        public void A_missing_database_file_gives_an_error_box()
        {
            Ui.Run(Link, () =>
            {
                ComboBox paths = Ui.Get<ComboBox>(Ui.Form(LINKING), "cmbAccessPath");
                paths.SelectedIndex = paths.Items.Add(path + ".missing");
            }, () => Ui.Close("Error"), Dismiss);
        }

        [Fact]
        public void Choosing_a_table_fills_the_grid_and_a_picked_cell_shows_its_address_until_reset()
        {
            Ui.Run(Link, Choose, () =>
            {
                // In the grid the first index is the column and the second the row: column 0 holds
                // each field's cell choice, with ID marked as Auto Increment, and column 1 its
                // description.
                Assert.Equal(new object[] { "Auto Increment", "Click to choose excel cell", "Click to choose excel cell" },
                    new[] { Grid[0, 0].Value, Grid[0, 1].Value, Grid[0, 2].Value });
                Assert.Equal("Customer - size(50) type(Var Char Unicode)", Grid[1, 1].Value);
                // ID, the autoincrement column, is shown LightGray and Customer, the required one,
                // SandyBrown.
                Assert.Equal(System.Drawing.Color.LightGray, Grid[1, 0].Style.BackColor);
                Assert.Equal(System.Drawing.Color.SandyBrown, Grid[1, 1].Style.BackColor);
            }, () => MasterForm.Instance.beginToCellChooseMode(2));

            Ui.Run(() => sheet.get_Range("C2").Select(), () =>
            {
                // The pick keeps the address as the cell's value and the cell's content, "3", as
                // its Tag.
                Assert.Equal("Sheet1:$C$2", Grid[0, 2].Value);
                Assert.Equal("3", Grid[0, 2].Tag);
                Grid.CurrentCell = Grid[0, 2];
                // The first item of column 0's context menu clears the pick for the current cell.
                Grid.Columns[0].ContextMenuStrip.Items[0].PerformClick();
                Assert.Equal("Click to choose excel cell", Grid[0, 2].Value);
            }, Dismiss);
            // Only Import writes rows; picking and dismissing wrote none.
            Assert.Empty(Db.Orders(path));
        }

        [Fact]
        public void Import_inserts_the_row_and_writes_the_linking_entry()
        {
            LinkAndImport(false, "Success");

            Assert.Equal(new[] { "1|Alice|3" }, Db.Orders(path));
            Assert.Equal(XlSheetVisibility.xlSheetHidden, LinkingSheet.Visible);
            Assert.Equal(path, LinkingSheet.Cells[2, 1].Value);
            Assert.Equal("[Orders]", LinkingSheet.Cells[2, 2].Value);
            // The stored query keeps each cell address between '|' signs; on Sync these become the
            // cells' values in quotes, as in "[Customer]='Bob'".
            Assert.Equal("update [Orders] Set|[Customer]=Sheet1:$B$2|, |[Quantity]=Sheet1:$C$2| where [ID] = 1", LinkingSheet.Cells[2, 3].Value);
            Assert.Equal(Environment.UserName, LinkingSheet.Cells[2, 5].Value);
            // With inserts not preferred, column G of the entry is left empty.
            Assert.Equal("", LinkingSheet.Cells[2, 7].Text);
            Assert.Equal(1, GeneralUtil.getLinkingCount(sheet.Parent));
        }

        [Fact]
        public void Import_keeps_the_database_password_encrypted_and_Sync_opens_the_database_with_it()
        {
            File.Delete(path);
            path = Db.Create("secret");
            LinkAndImport(false, "Success", "secret");
            // Column F holds the password, and the plain text "secret" must not appear in it.
            Assert.DoesNotContain("secret", (string)LinkingSheet.Cells[2, 6].Text);

            sheet.Cells[2, 2] = "Bob";
            Ui.Run(Sync, () => Ui.Get<Button>(Ui.Form(SYNC), "btnClose").PerformClick(), () => Ui.Close("Update Done !"), () => Ui.Close(SYNC));
            Assert.Equal(new[] { "1|Bob|3" }, Db.Orders(path));
        }

        [Fact]
        public void Import_stops_at_a_required_column_without_a_cell_and_at_five_linkings()
        {
            Ui.Run(Link, Choose, () => MasterForm.Instance.beginToCellChooseMode(2));
            // Customer is required and has no cell picked, so Import stops with a Stop box and
            // inserts nothing.
            Ui.Run(() => sheet.get_Range("C2").Select(), () => Import(), () => Ui.Close("Stop"), Dismiss);
            Assert.Empty(Db.Orders(path));

            for (int i = 0; i < 5; i++) LinkAndImport(false, "Success");
            // The sixth linking gets the demo notice instead of Success, so only five rows exist.
            LinkAndImport(false, "Demo edition");
            Assert.Equal(5, Db.Orders(path).Count);
        }

        [Fact]
        public void Sync_updates_the_linked_row_or_inserts_where_inserts_are_preferred()
        {
            LinkAndImport(false, "Success");
            LinkAndImport(true, "Success");
            sheet.Cells[2, 2] = "Bob";

            Ui.Run(Sync, () =>
            {
                // Each import wrote one linking entry, so Sync finds 2.
                Assert.Equal("Found 2 items to sync.", Ui.Get<Label>(Ui.Form(SYNC), "lblInfo").Text);
                Ui.Get<Button>(Ui.Form(SYNC), "btnClose").PerformClick();
            }, () => Ui.Close("Update Done !"), () =>
            {
                Button more = Ui.Get<Button>(Ui.Form(SYNC), "btnMoreLess");
                more.PerformClick();
                Assert.Equal("Less <<<", more.Text);
                Assert.Contains("Performing: update [Orders] Set[Customer]='Bob', [Quantity]='3' where [ID] = 1", Ui.Get<ListBox>(Ui.Form(SYNC), "lstInfo").Items.Cast<string>());
                Ui.Get<Button>(Ui.Form(SYNC), "btnClose").PerformClick();
            });

            // Row 1 is updated to Bob by the first linking; row 2 is Alice from the second import,
            // and Sync of that insert-preferring linking adds row 3 with Bob.
            Assert.Equal(new[] { "1|Bob|3", "2|Alice|3", "3|Bob|3" }, Db.Orders(path));
        }

        [Fact]
        public void Sync_runs_four_records_then_shows_the_demo_notice()
        {
            for (int i = 0; i < 5; i++) LinkAndImport(true, "Success");

            Ui.Run(Sync, () => Ui.Get<Button>(Ui.Form(SYNC), "btnClose").PerformClick(), () => Ui.Close("Demo edition"),
                () => Ui.Close("Update Done !"), () => Ui.Close(SYNC));

            // Five imports insert 5 rows, then Sync runs only 4 of the 5 linkings before the demo
            // notice: 5 + 4 = 9.
            Assert.Equal(9, Db.Orders(path).Count);
        }

        [Fact]
        public void Sync_warns_when_the_workbook_has_no_linking_sheet()
        {
            Ui.Run(Sync, () => Ui.Close("Warning"));
            // A workbook that never imported has no linking sheet, so none is found.
            Assert.Null(LinkingSheet);
        }
    }
}
