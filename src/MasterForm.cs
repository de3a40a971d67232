/*
 * Lets the user link Excel cells to the columns of a table in an Access database, insert the
 * chosen cell values as a new row, and record that link in a hidden sheet of the workbook. Picking
 * a database path loads its tables through AccessManager. Picking a table fills the grid with one
 * row per column. Clicking a grid row hides the form until a cell is chosen, and
 * endToCellChooseMode then shows it again with that cell's address and value stored. The import
 * button builds insert and update statements from the grid, runs the insert, and appends a row to
 * the linking sheet.
 */
using Excel2AccessAddIn.Utils;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace Excel2AccessAddIn
{
    public class MasterForm : Form
    {
        /// <summary>
        /// Name of the sheet that writeLinkingEntry creates (hidden) when the workbook has no
        /// linking sheet yet.
        /// </summary>
        public const string LINKING_SHEET_NAME = "Excel2Access_Linking";
        /// <summary>
        /// Created once, when the class is first used; callers reach the form through Instance.
        /// </summary>
        private static readonly MasterForm instance = new MasterForm();
        public static MasterForm Instance { get { return instance; } }
        public Workbook ActiveWorkbook { get; set; }
        private static readonly string UNLINKED_CELL_TEXT = "Click to choose excel cell";
        private static readonly string AUTO_INCREMENT_TEXT = "Auto Increment";
        /// <summary>
        /// Grid row whose Excel cell is being chosen; set when choosing starts and read when it
        /// ends.
        /// </summary>
        private int CurrentCellIndex;
        AccessManager accessManager = null;
        /// <summary>
        /// True while the form is hidden waiting for a cell choice; cleared when the choice ends or
        /// the form closes.
        /// </summary>
        bool _isInitialized;
        List<string> databasePaths;

        public MasterForm()
        {
            InitializeComponent();
            accessManager = AccessManager.Instance;
            // Loaded from settings once, so later duplicate checks in addNewDatabasePath compare
            // against this list.
            databasePaths = getDatabasePaths();
        }

        private void clearDbPaths()
        {
            Excel2AccessAddIn.Properties.Settings.Default.DBPATHS = "";
            Excel2AccessAddIn.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Settings hold every path in one ';'-separated string; empty pieces are dropped, so
        /// "a;;b" gives [a, b] and an empty setting gives an empty list.
        /// </summary>
        private List<string> getDatabasePaths()
        {
            List<string> returnList = new List<string>();

            string paths = Excel2AccessAddIn.Properties.Settings.Default.DBPATHS;
            string[] splitPaths = paths.Split(";".ToCharArray());
            foreach (var item in splitPaths)
            {
                if (!string.IsNullOrEmpty(item)) returnList.Add(item);
            }
            return returnList;
        }

        private void addNewDatabasePath(string path)
        {
            if (databasePaths.Contains(path) == false)
            {
                // The separator goes before the path, so the stored string starts with ';' after
                // the first add; getDatabasePaths drops that leading empty piece.
                Excel2AccessAddIn.Properties.Settings.Default.DBPATHS += ";" + path;
                Excel2AccessAddIn.Properties.Settings.Default.Save();
                databasePaths.Add(path);
            }
        }

        /// <summary>
        /// Browse Access database 
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Setting SelectedIndex to the new item's index raises
            // cmbAccessPath_SelectedIndexChanged, which checks the file and loads its tables. The
            // setting and the list grow only for a path they don't hold yet, while the combo gets
            // the item on every browse.
            if (ofd.ShowDialog() != DialogResult.Cancel)
            {
                cmbAccessPath.BeginUpdate();
                cmbAccessPath.SelectedIndex = cmbAccessPath.Items.Add(ofd.FileName);
                addNewDatabasePath(ofd.FileName);
                cmbAccessPath.EndUpdate();
            }

        }

        /// <summary>
        /// Begins pick Excel cell mode ( this form is hidden until cell is selected
        /// </summary>
        /// <param name="cellIndex">grid index</param>
        public void beginToCellChooseMode(int cellIndex)
        {
            // Remembers which grid row will receive the chosen cell.
            this.CurrentCellIndex = cellIndex;
            _isInitialized = true;
            // Mono keeps the DialogResult of an earlier dialog, and with one set, hiding the form
            // raises FormClosed, which would clear isInitialized.
            this.DialogResult = DialogResult.None;
            this.Hide();
        }

        /// <summary>
        /// Ends pick Excel cell mode
        /// </summary>
        /// <param name="cellAddress">sel.Adress()</param>
        /// <param name="Value">sel.Value()</param>
        public void endToCellChooseMode(string cellAddress, Object Value)
        {
            // Column 0 gets two things: the address as display text, which later goes into the
            // link queries, and the cell value as Tag, which goes into the insert.
            this.dGrid[0, CurrentCellIndex].Value = cellAddress;
            this.dGrid[0, CurrentCellIndex].Tag = Value;
            _isInitialized = false;
            // Shows the form again as a modal dialog; the call returns only once the form closes.
            base.ShowDialog();
        }

        public bool isInitialized { get { return _isInitialized; } set { _isInitialized = value; } }

        /// <summary>
        /// Table Name choose event  - gets table column information
        /// </summary>
        private void cmbTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the grid from scratch with one row per table column, in the order
            // getTableFields returns them; gridRow tracks the row just added.
            List<SimpleFieldInfo> infos = accessManager.getTableFields(cmbTables.Text);
            int gridRow = 0;
            dGrid.Rows.Clear();
            foreach (SimpleFieldInfo finfo in infos)
            {
                dGrid.Rows.Add();
                // Auto-increment columns get no cell: they are read-only and grey, and
                // dGrid_CellClick ignores them.
                if (finfo.AutoIncrement)
                {
                    dGrid[0, gridRow].Value = AUTO_INCREMENT_TEXT;
                    dGrid[0, gridRow].ReadOnly = true;
                    dGrid[0, gridRow].Style.BackColor = System.Drawing.Color.LightGray;
                    dGrid[1, gridRow].Style.BackColor = System.Drawing.Color.LightGray;
                }
                else
                {
                    dGrid[0, gridRow].Value = UNLINKED_CELL_TEXT;
                }
                dGrid[1, gridRow].Value = finfo.Name + " - size(" + finfo.Size + ") type(" + finfo.Type + ")";
                dGrid[1, gridRow].ReadOnly = true;
                // Required columns are coloured so the user can see which ones btnLinking_Click
                // will insist on.
                if (finfo.Required == true) dGrid[1, gridRow].Style.BackColor = System.Drawing.Color.SandyBrown;
                dGrid[1, gridRow].ToolTipText = finfo.Description;
                // The field info kept in the Tag is what btnLinking_Click reads back for the name,
                // the required flag and the auto-increment flag.
                dGrid[1, gridRow].Tag = finfo;
                gridRow++;
            }
            btnLinking.Enabled = true;
        }

        private void cmbAccessPath_SelectedIndexChanged(object sender, EventArgs e)
        {
            string tmpPath = cmbAccessPath.Text;
            if (!string.IsNullOrEmpty(tmpPath))
            {
                // A missing file returns before the import button is disabled, so its state stays
                // as it was.
                if (System.IO.File.Exists(tmpPath) == false)
                {
                    MessageBox.Show(tmpPath + " does not exist.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                dGrid.Rows.Clear();
                // The table list is refilled from accessManager.DatabaseTables after processDB has
                // been called for this path.
                accessManager.processDB(tmpPath, "");
                    cmbTables.Items.Clear();
                    cmbTables.Text = "";
                    cmbTables.SelectedText = "";
                foreach (string dbTable in accessManager.DatabaseTables)
                {
                    cmbTables.Items.Add(dbTable);
                }
            }
            // Choosing a new path leaves no table selected, so importing stays off until
            // cmbTables_SelectedIndexChanged turns it back on.
            btnLinking.Enabled = false;
        }

        private void dGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header, so header clicks are ignored; only the cell column of
            // non-auto-increment rows starts cell choosing.
            if ((e.ColumnIndex == 0) && e.RowIndex >= 0 && !dGrid[e.ColumnIndex, e.RowIndex].Value.Equals(AUTO_INCREMENT_TEXT))
            {
                beginToCellChooseMode(e.RowIndex);
            }
        }

        /// <summary>
        /// Reset from to Initial state
        /// </summary>
        internal void ResetForm()
        {
            btnLinking.Enabled = false;
            dGrid.Rows.Clear();
            cmbTables.Items.Clear();
            cmbTables.Text = "";
            cmbTables.SelectedText = "";
            isInitialized = true;
            cmbAccessPath.Text = "";
            cmbAccessPath.SelectedText = "";
            cmbAccessPath.Items.Clear();
            // The path list is rebuilt from the saved setting, not from the in-memory list.
            cmbAccessPath.Items.AddRange(getDatabasePaths().ToArray());
        }

        private void btnLinking_Click(object sender, EventArgs e)
        {
            // Once the workbook already holds five or more linkings, DemoForm is shown instead and
            // nothing is inserted.
            if (GeneralUtil.getLinkingCount(ActiveWorkbook) >= 5)
            {
                DemoForm form = new DemoForm();
                form.ShowDialog();
                return;
            }

            StringBuilder insertQuery = new StringBuilder();
            StringBuilder linkInsertQuery = new StringBuilder();
            StringBuilder linkQuery = new StringBuilder();
           

            try
            {
                string TableName = "[" + cmbTables.SelectedItem.ToString() + "]";
                string DbPath = cmbAccessPath.Text;
                insertQuery.Append("insert into " + TableName + " ");
                linkInsertQuery.Append("insert into " + TableName + " ");
                linkQuery.Append("update " + TableName + " Set");
                string columns = "";
                string vals = "";
                string whereStatement = "";
                string linkVals = "";
                int linkedCount = 0;
                string autoIncrement = "";
                // Only rows with a captured cell value (Tag) take part. Example: Name linked to A1
                // holding O'Neil and Qty linked to B1 holding 3 give columns "[Name], [Qty]", vals
                // "'O''Neil', '3'", linkVals "|A1|, |B1|" and where "[Name]='O''Neil' AND
                // [Qty]='3'".
                for (int rowIdx = 0; rowIdx <= dGrid.Rows.Count - 1; rowIdx++)
                {
                    SimpleFieldInfo finfo = (SimpleFieldInfo)dGrid[1, rowIdx].Tag;
                    if (finfo.AutoIncrement == true) autoIncrement = finfo.Name; //last one in column order
                    string columnName = finfo.Name;
                    // A required column with no captured value stops the whole import before
                    // anything runs.
                    if (finfo.Required == true && dGrid[0, rowIdx].Tag == null && !finfo.AutoIncrement)
                    {
                        MessageBox.Show("Access table column  " + columnName + " is required and non empty Excell cell must be chosen for it!", "Stop", MessageBoxButtons.OK, MessageBoxIcon.Error); return;
                    }
                    if (!dGrid[0, rowIdx].Value.Equals(UNLINKED_CELL_TEXT) && !finfo.AutoIncrement && dGrid[0, rowIdx].Tag != null)
                    {
                        columnName = "[" + columnName + "]";

                        // The update keeps the cell address between pipes, not the value, e.g.
                        // "update [T] Set|[Name]=A1|, |[Qty]=B1|".
                        linkQuery.Append( (linkedCount != 0) ? ", |" + columnName + "=" + dGrid[0, rowIdx].Value + "|" : "|" + columnName + "=" + dGrid[0, rowIdx].Value + "|");

                        whereStatement += (linkedCount == 0) ? columnName + "=" + getItemValueString(dGrid[0, rowIdx].Tag, finfo) : " AND " + columnName + "=" + getItemValueString(dGrid[0, rowIdx].Tag, finfo);
                        columns += (linkedCount == 0) ? columnName : ", " + columnName;
                        vals += (linkedCount == 0) ? getItemValueString(dGrid[0, rowIdx].Tag, finfo) : ", " + getItemValueString(dGrid[0, rowIdx].Tag, finfo);
                        linkVals += (linkedCount == 0) ? "|" + dGrid[0, rowIdx].Value + "|" : ", |" + dGrid[0, rowIdx].Value + "|";
                        linkedCount++;
                    }
                }


                // Builds the insert that runs now; the linkInsert form carries addresses instead
                // of values and is stored only if chkPrefInserts is checked.
                insertQuery.Append(" (" + columns + ") Values (" + vals + ")");
                linkInsertQuery.Append(" (" + columns + ") Values (" + linkVals + ")");
                long insertIdx = AccessDBAction.executeQuery(DbPath, insertQuery.ToString(), autoIncrement, TableName, false, AccessManager.Instance.currentPassword);
                String preferedInsertQuery = "";
                if (chkPrefInserts.Checked == true)
                {
                    preferedInsertQuery = linkInsertQuery.ToString();
                }
                // With a result of -2 the handler stops with no linking entry, no success message,
                // and the dialog left open.
                if (insertIdx == -2) return;
                

                String linkQueryString = linkQuery.ToString();
                // A positive result is used as the auto-increment key of the new row; otherwise
                // the update finds the row by matching every inserted value.
                if (insertIdx >0)
                {
                        linkQueryString = linkQueryString + " where ["+autoIncrement+"] = " + insertIdx;
                }
                else
                {
                    linkQueryString = linkQueryString + " where " + whereStatement;
                }
                

                // Cleared before writing so the form is not treated as waiting for a cell while
                // the workbook is changed.
                isInitialized = false;
                if (writeLinkingEntry(linkQueryString , TableName, DbPath, this.ActiveWorkbook, preferedInsertQuery, AccessManager.Instance.currentPassword))
                {
                MessageBox.Show("Insert of data  and linking of Excel cells to Access columns has been done successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                MessageBox.Show("Insert of data succeded, but linking of Excel cells to Access columns has failed!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                ThisAddIn.MustSave = true;
                // Setting DialogResult closes the modal form.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any failure while building or running the statements ends here, including errors
                // from AccessDBAction.
                MessageBox.Show("Please make sure you have chosen correct combination of Excel cells and Acces columns in regard to Access column type and size!\n" + ex.Message, "Error occured", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes linking entry in worksheet ( hidden)
        /// </summary>
        /// <param name="UpdateQuery">update query</param>
        private bool writeLinkingEntry(string UpdateQuery, string TableName, string DbPath, Workbook wbk, String PreferedInsertQuery, string password = "")
        {
            bool returnBool = false;
            if (wbk != null)
            {
                try
                {

                    Worksheet linkingWorkSheet = null;
                    wbk.Application.ScreenUpdating = false;
                    wbk.Application.EnableEvents = false;

                    linkingWorkSheet = GeneralUtil.getLinkingSheet(wbk);

                    if (linkingWorkSheet == null)
                    {
                        //Books a new worksheet in the generated workbook
                        linkingWorkSheet = wbk.Worksheets.Add();
                        linkingWorkSheet.Name = MasterForm.LINKING_SHEET_NAME;
                        linkingWorkSheet.Visible = XlSheetVisibility.xlSheetHidden;
                    }

                    //set the column names
                    linkingWorkSheet.Cells[1, 1] = "Database Path";
                    linkingWorkSheet.Cells[1, 2] = "Table Name";
                    linkingWorkSheet.Cells[1, 3] = "Update Query";
                    linkingWorkSheet.Cells[1, 4] = "Created On";
                    linkingWorkSheet.Cells[1, 5] = "Created By";
                    linkingWorkSheet.Cells[1, 6] = "Password If required";
                    linkingWorkSheet.Cells[1, 7] = "Prefered Insert Query";

                    // The new entry goes one row below the last used cell; on a fresh sheet the
                    // headers make that row 1, so the first entry lands in row 2.
                    long row = linkingWorkSheet.Cells.SpecialCells(XlCellType.xlCellTypeLastCell, Type.Missing).Row;

                    linkingWorkSheet.Cells[(row + 1), 1] = DbPath;
                    linkingWorkSheet.Cells[(row + 1), 2] = TableName;
                    linkingWorkSheet.Cells[(row + 1), 3] = UpdateQuery;
                    linkingWorkSheet.Cells[(row + 1), 4] = DateTime.Now.ToString();
                    linkingWorkSheet.Cells[(row + 1), 5] = wbk.Application.UserName;
                    // The password is stored as GeneralUtil.protectPassword returns it, not as
                    // given.
                    linkingWorkSheet.Cells[(row + 1), 6] = GeneralUtil.protectPassword(password);
                    linkingWorkSheet.Cells[(row + 1), 7] = PreferedInsertQuery;
                    returnBool = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Exception while writting linking data \n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    wbk.Application.ScreenUpdating = true;
                    wbk.Application.EnableEvents = true;
                }
            }
            return returnBool;
        }

        /// <summary>
        /// Every value is quoted with single quotes, and embedded quotes are doubled ("O'Neil"
        /// becomes 'O''Neil'). Only when both the value and the column are numeric are commas
        /// turned into dots, so 3,5 becomes '3.5'.
        /// </summary>
        private string getItemValueString(dynamic value, SimpleFieldInfo finfo)
        {
            string returnString = "";
            if (GeneralUtil.IsNumeric(value) && finfo.IsNumeric)
            {
                returnString = "'" + Convert.ToString(value).Replace(",", ".").Replace("'", "''") + "'";
            }
            else
            {
                returnString = "'" + Convert.ToString(value).Replace("'", "''") + "'";
            }
            return returnString;

        }

        private void resetLinkingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewCell cell in dGrid.SelectedCells)
            {
                cell.Value = UNLINKED_CELL_TEXT;
                // The captured value goes too, so the required check sees the column as unlinked.
                if (cell.ColumnIndex == 0) cell.Tag = null;
            }
        }

        /// <summary>
        /// Pairs with the DialogResult reset in beginToCellChooseMode: closing the form ends any
        /// pending cell choice.
        /// </summary>
        private void MasterForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            isInitialized = false;
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            // btnShow is hidden in the designer, so this runs only if other code makes it visible;
            // nothing happens when the workbook has no linking sheet.
            Worksheet linkingWorkSheet = GeneralUtil.getLinkingSheet(ActiveWorkbook);
            if (linkingWorkSheet != null)
            {
                linkingWorkSheet.Visible = XlSheetVisibility.xlSheetVisible;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds the components created with this container, such as the context menu, so that
        /// Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ComboBox cmbTables;
        private System.Windows.Forms.Label lblTable;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.ComboBox cmbAccessPath;
        private System.Windows.Forms.Label lblAccess;
        private System.Windows.Forms.OpenFileDialog ofd;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.DataGridView dGrid;
        private System.Windows.Forms.Button btnLinking;
        private System.Windows.Forms.ContextMenuStrip CMSReset;
        private System.Windows.Forms.ToolStripMenuItem resetLinkingToolStripMenuItem;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.CheckBox chkPrefInserts;
        private System.Windows.Forms.DataGridViewTextBoxColumn CellColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AccessColumn;

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the path and table combos in the top panel, and the grid with its two
        /// columns, the import button and the insert checkbox in the bottom panel. It also wires
        /// every event handler above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MasterForm));
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellColumnStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnShow = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cmbTables = new System.Windows.Forms.ComboBox();
            this.lblTable = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.cmbAccessPath = new System.Windows.Forms.ComboBox();
            this.lblAccess = new System.Windows.Forms.Label();
            this.dGrid = new System.Windows.Forms.DataGridView();
            this.CMSReset = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.resetLinkingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnLinking = new System.Windows.Forms.Button();
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.CellColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AccessColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkPrefInserts = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGrid)).BeginInit();
            this.CMSReset.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.btnShow);
            this.splitContainer1.Panel1.Controls.Add(this.pictureBox1);
            this.splitContainer1.Panel1.Controls.Add(this.cmbTables);
            this.splitContainer1.Panel1.Controls.Add(this.lblTable);
            this.splitContainer1.Panel1.Controls.Add(this.btnBrowse);
            this.splitContainer1.Panel1.Controls.Add(this.cmbAccessPath);
            this.splitContainer1.Panel1.Controls.Add(this.lblAccess);
            this.splitContainer1.Panel1MinSize = 10;
            this.splitContainer1.Panel2.Controls.Add(this.chkPrefInserts);
            this.splitContainer1.Panel2.Controls.Add(this.dGrid);
            this.splitContainer1.Panel2.Controls.Add(this.btnLinking);
            this.splitContainer1.Size = new System.Drawing.Size(1067, 541);
            this.splitContainer1.SplitterDistance = 85;
            this.splitContainer1.TabIndex = 0;
            // 
            // btnShow
            // 
            this.btnShow.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnShow.Location = new System.Drawing.Point(984, 40);
            this.btnShow.Margin = new System.Windows.Forms.Padding(10);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(75, 23);
            this.btnShow.TabIndex = 6;
            this.btnShow.Text = "Show Linkings";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Visible = false;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.ErrorImage")));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new System.Drawing.Point(31, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(37, 36);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // cmbTables
            // 
            this.cmbTables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTables.FormattingEnabled = true;
            this.cmbTables.Location = new System.Drawing.Point(198, 40);
            this.cmbTables.Margin = new System.Windows.Forms.Padding(10);
            this.cmbTables.Name = "cmbTables";
            this.cmbTables.Size = new System.Drawing.Size(766, 21);
            this.cmbTables.TabIndex = 4;
            this.cmbTables.SelectedIndexChanged += new System.EventHandler(this.cmbTables_SelectedIndexChanged);
            // 
            // lblTable
            // 
            this.lblTable.AutoSize = true;
            this.lblTable.Location = new System.Drawing.Point(102, 45);
            this.lblTable.Margin = new System.Windows.Forms.Padding(10);
            this.lblTable.Name = "lblTable";
            this.lblTable.Size = new System.Drawing.Size(75, 13);
            this.lblTable.TabIndex = 3;
            this.lblTable.Text = "Access Table:";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(984, 7);
            this.btnBrowse.Margin = new System.Windows.Forms.Padding(10);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // cmbAccessPath
            // 
            this.cmbAccessPath.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.RecentlyUsedList;
            this.cmbAccessPath.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAccessPath.FormattingEnabled = true;
            this.cmbAccessPath.Location = new System.Drawing.Point(198, 7);
            this.cmbAccessPath.Margin = new System.Windows.Forms.Padding(10);
            this.cmbAccessPath.Name = "cmbAccessPath";
            this.cmbAccessPath.Size = new System.Drawing.Size(766, 21);
            this.cmbAccessPath.TabIndex = 1;
            this.cmbAccessPath.SelectedIndexChanged += new System.EventHandler(this.cmbAccessPath_SelectedIndexChanged);
            // 
            // lblAccess
            // 
            this.lblAccess.AutoSize = true;
            this.lblAccess.Location = new System.Drawing.Point(99, 12);
            this.lblAccess.Margin = new System.Windows.Forms.Padding(10);
            this.lblAccess.Name = "lblAccess";
            this.lblAccess.Size = new System.Drawing.Size(94, 13);
            this.lblAccess.TabIndex = 0;
            this.lblAccess.Text = "Access Database:";
            // 
            // dGrid
            // 
            this.dGrid.AllowUserToAddRows = false;
            this.dGrid.AllowUserToDeleteRows = false;
            this.dGrid.AllowUserToOrderColumns = true;
            this.dGrid.AllowUserToResizeColumns = false;
            this.dGrid.AllowUserToResizeRows = false;
            this.dGrid.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dGrid.CausesValidation = false;
            this.dGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGrid.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dGrid.ColumnHeadersHeight = 30;
            this.dGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CellColumn,
            this.AccessColumn});
            this.dGrid.GridColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.dGrid.Location = new System.Drawing.Point(198, 13);
            this.dGrid.MultiSelect = false;
            this.dGrid.Name = "dGrid";
            this.dGrid.RowHeadersVisible = false;
            this.dGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGrid.RowTemplate.DividerHeight = 1;
            this.dGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dGrid.Size = new System.Drawing.Size(766, 379);
            this.dGrid.TabIndex = 4;
            this.dGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGrid_CellClick);
            // 
            // CMSReset
            // 
            this.CMSReset.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetLinkingToolStripMenuItem});
            this.CMSReset.Name = "CMSReset";
            this.CMSReset.Size = new System.Drawing.Size(149, 26);
            // 
            // resetLinkingToolStripMenuItem
            // 
            this.resetLinkingToolStripMenuItem.AutoToolTip = true;
            this.resetLinkingToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.resetLinkingToolStripMenuItem.Name = "resetLinkingToolStripMenuItem";
            this.resetLinkingToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.resetLinkingToolStripMenuItem.Text = "Reset Linking";
            this.resetLinkingToolStripMenuItem.ToolTipText = "Reset already set linking beetween excel cell and access column.";
            this.resetLinkingToolStripMenuItem.Click += new System.EventHandler(this.resetLinkingToolStripMenuItem_Click);
            // 
            // btnLinking
            // 
            this.btnLinking.Enabled = false;
            this.btnLinking.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnLinking.Image = ((System.Drawing.Image)(resources.GetObject("btnLinking.Image")));
            this.btnLinking.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLinking.Location = new System.Drawing.Point(198, 400);
            this.btnLinking.Margin = new System.Windows.Forms.Padding(15, 5, 3, 3);
            this.btnLinking.Name = "btnLinking";
            this.btnLinking.Size = new System.Drawing.Size(274, 40);
            this.btnLinking.TabIndex = 3;
            this.btnLinking.Text = "Import into Access Database";
            this.btnLinking.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnLinking.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnLinking.UseVisualStyleBackColor = true;
            this.btnLinking.Click += new System.EventHandler(this.btnLinking_Click);
            // 
            // ofd
            // 
            this.ofd.Filter = "Access files|*.mdb;*.accdb;*.accdr;*.accdt;*.mda;*.mdn;*.mdw;*.mdf;*.mde;";
            // 
            // CellColumn
            // 
            this.CellColumn.ContextMenuStrip = this.CMSReset;
            cellColumnStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.CellColumn.DefaultCellStyle = cellColumnStyle;
            this.CellColumn.HeaderText = "Excel Cells";
            this.CellColumn.MinimumWidth = 300;
            this.CellColumn.Name = "CellColumn";
            this.CellColumn.ReadOnly = true;
            this.CellColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.CellColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CellColumn.Width = 380;
            // 
            // AccessColumn
            // 
            this.AccessColumn.HeaderText = "Access Column";
            this.AccessColumn.MinimumWidth = 300;
            this.AccessColumn.Name = "AccessColumn";
            this.AccessColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.AccessColumn.Width = 370;
            // 
            // chkPrefInserts
            // 
            this.chkPrefInserts.AutoSize = true;
            this.chkPrefInserts.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chkPrefInserts.Location = new System.Drawing.Point(498, 413);
            this.chkPrefInserts.Name = "chkPrefInserts";
            this.chkPrefInserts.Size = new System.Drawing.Size(341, 20);
            this.chkPrefInserts.TabIndex = 5;
            this.chkPrefInserts.Text = "Prefer inserts of data when using \"Sync\" ribbon button";
            this.chkPrefInserts.UseVisualStyleBackColor = true;
            // 
            // MasterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(1067, 541);
            this.Controls.Add(this.splitContainer1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MasterForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Access Sync";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MasterForm_FormClosed);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGrid)).EndInit();
            this.CMSReset.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
