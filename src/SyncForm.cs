using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Excel2AccessAddIn.Utils;

namespace Excel2AccessAddIn
{
    public partial class SyncForm : Form
    {
        private Workbook syncWorkbook;
        List<string[]> queries = null;

        public const string START = "Start";
        public const string STOP = "Stop";
        public const string CLOSE = "Close";

        #region Properties
        public Workbook SyncWorkbook
        {
            get { return syncWorkbook; }
            set{syncWorkbook = value;}
        }

        #endregion

        #region Constructor and form loader

        public SyncForm()
        {
            InitializeComponent();
            btnClose.Text = START;
        }
        private void SyncForm_Load(object sender, EventArgs e)
        {
            performInit();
        }
        #endregion

        #region util class for performing the core oprations
        /// <summary>
        /// Initialize the form elements
        /// </summary>
        public void performInit()
        {
            
            pnlprogress.Hide();

            // get the linking sheet from the Workbook supplied
            Worksheet LinkingSheet = GeneralUtil.getLinkingSheet(SyncWorkbook);
            if (LinkingSheet == null)
            {
                MessageBox.Show("No linking data has been found in " + SyncWorkbook.Name + "\nPlesae try another workbook or create some linking of Excel and MS Access cells.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Cancel lets the caller tell that no linking sheet was found, as opposed to a
                // finished sync.
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
                return;
            }

            // prepare the queries
            queries = getUpdateQueries(LinkingSheet, 2);
            int total = queries.Count;
            lstInfo.Items.Add("Found " + total + " linkings for sync to MS Access.");
            lblInfo.Text = "Found " + total + " items to sync.";

            if (total > 0)
            {
                // initialise the progessbar
                PBar.Maximum = total;
                PBar.Minimum = 0;
                PBar.Value = 0;
            }
            else
            {
                PBar.Visible = false;
                // With no links there is nothing to run, so the button goes straight to closing
                // the form.
                btnClose.Text = CLOSE;
            }
        }

        /// <summary>
        /// Generates the update queries for the given worksheet
        /// </summary>
        /// <param name="LinkingSheet"></param>
        /// <returns></returns>
        private List<string[]> getUpdateQueries(Worksheet LinkingSheet, int startRow)
        {
            List<string[]> lstQueries = new List<string[]>();

            if(startRow < 1)
                return lstQueries;

            // pick the values from the Excel sheet
            string stpath = LinkingSheet.Cells[startRow, 1].Value;
            string stUpdateQuery = LinkingSheet.Cells[startRow, 3].Value;
            string stPassword = GeneralUtil.unprotectPassword(LinkingSheet.Cells[startRow, 6].Text);
            string stQuery = LinkingSheet.Cells[startRow, 7].Text;
            bool isInsertQuery = false;

            // the prefered insert query is used where there is one, else the row's update query
            if (!String.IsNullOrEmpty(stQuery))
            {
                stQuery = stQuery.Trim();
                isInsertQuery = true;
            }
            else
            {
                stQuery = stUpdateQuery;
            }

            // if the row holds neither query, stop here
            if (String.IsNullOrEmpty(stQuery))
                return lstQueries;

            // The query text is rewritten in place: each "Sheet:Cell" token between pipes becomes
            // the quoted cell text, so a query like "UPDATE T SET A=|Data:B2|" becomes "UPDATE T
            // SET A='x'".
            stQuery = replacePlaceholderwithValues(stQuery,isInsertQuery);

            // add create the query string
            lstQueries.Add(new string[] { stpath, stQuery, stPassword.Trim()});

            // add the other rows as well
            lstQueries.InsertRange(lstQueries.Count, getUpdateQueries(LinkingSheet, startRow + 1));

            return lstQueries;
        }



        /// <summary>
        /// Replaces all the placeholders in a given sheet by the values at the placeholder address in the sheet
        /// </summary>
        /// <param name="uQuery"></param>
        /// <returns></returns>
        private string replacePlaceholderwithValues(string uQuery, bool isInsertQuery = false)
        {
            string filledQuery = uQuery;
            string[] arrSplit = uQuery.Split('|');

            foreach (string str in arrSplit)
            {
                // skip the rows which has no addresses mentioned in
                if (str.IndexOf(":") <= -1)
                    continue;

                // generate the placeholder address
                string[] strCellArray = str.Split(':');
                string sheetName = strCellArray[0].Trim();

                // get only last portion of sheet name if in update query format
                if (!isInsertQuery)
                {
                    // For an assignment-style segment such as "A=Data", everything up to and
                    // including the first "=" is dropped, leaving "Data". A segment with ":" but
                    // no "=" makes IndexOf return -1, and Substring then throws.
                    sheetName = strCellArray[0].Replace(strCellArray[0].Substring(0, strCellArray[0].IndexOf("=")), "").Replace("=", "");
                }

                string sheetCell = strCellArray[1].Trim();

                // replace the placeholder with the value
                filledQuery = replacePlaceholder(sheetName + ":" + sheetCell, filledQuery, getCellValueFromSheet(sheetName, sheetCell));
            }

            // remove all the pipes in the qery
            return filledQuery.Replace("|","");
        }

        /// <summary>
        /// Replaces the given placeholder with the given value
        /// </summary>
        private string replacePlaceholder(string cellAddress, string uQuery, string value)
        {
            string retStr = uQuery;

            // Only the first occurrence is replaced. A cell referenced twice in one query is
            // looked up once per split segment, and each lookup replaces the next remaining copy.
            int indexOfPlaceholder = uQuery.IndexOf(cellAddress);

            // if the index is positive
            if (indexOfPlaceholder > -1)
            {
                retStr = uQuery.Remove(indexOfPlaceholder, cellAddress.Length).Insert(indexOfPlaceholder, value);
            }

            return retStr;
        }

        /// <summary>
        /// Returns the value of the cell from a given sheet
        /// </summary>
        private string getCellValueFromSheet(string sheetName, string CellName)
        {
            // default value is an empty string
            string retStr = "''";

            if (SyncWorkbook != null)
            {
                Worksheet requiredWorksheet = GeneralUtil.getWorksheetByName(SyncWorkbook, sheetName);

                if (requiredWorksheet != null)
                {
                    if (requiredWorksheet.get_Range(CellName) != null)
                    {
                        if (!string.IsNullOrEmpty(requiredWorksheet.get_Range(CellName).Text))
                        {
                            retStr = "'" + requiredWorksheet.get_Range(CellName).Text.Trim().Replace("'", "''") + "'";
                        }
                    }
                }
            }

            return retStr;
        }
        #endregion

        #region Form Events
        /// <summary>
        /// Handles the Close/Stop requests
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The button caption doubles as the form's state: Start, then Close after a run. The
            // state is read back from the caption text, so changing the constants changes the
            // behaviour.
            if(btnClose.Text.Equals(START))
            {
                // update and start
                picSync.Visible = true;
                pnlprogress.Show();

                // change the button
                btnClose.Text = CLOSE;

                int cnter = 1;

                // loop throught the the update queries
                foreach (string[] strUpdateQ in queries)
                {
                    // The demo edition runs only the first four records. The fifth record shows
                    // the demo dialog and ends the loop.
                    if (cnter < 5)
                    {
                        // Paths are trimmed before the existence check, because cell text may
                        // carry surrounding spaces.
                        if (File.Exists(strUpdateQ[0].Trim()))
                        {
                            lstInfo.Items.Add("Performing: " + strUpdateQ[1]);

                            // A null or empty result means the transaction committed. Any other
                            // text is the failure reason shown in the log.
                            string excResult = AccessDBAction.executeSilentTransaction(strUpdateQ[0].Trim(), strUpdateQ[1].Trim(), strUpdateQ[2].Trim());

                            if (String.IsNullOrEmpty(excResult))
                            {
                                lstInfo.Items.Add("Database update success! ");
                                lstInfo.Items.Add("");
                            }
                            else
                            {
                                lstInfo.Items.Add("Database update Failed! Transaction Rollback issued. Reason: " + excResult);
                                lstInfo.Items.Add("");
                            }
                        }
                        else
                        {
                            lstInfo.Items.Add("File not found, update skipped. " + strUpdateQ[0]);
                            lstInfo.Items.Add("");
                        }

                        // cnter starts at 1 and is set after the record is handled, so the bar
                        // shows records done. It never goes past 4, which stays within Maximum
                        // because a fifth record must exist to reach the break.
                        PBar.Value = cnter;
                        cnter++;
                    }
                    else
                    {
                        // stop
                        DemoForm dForm = new DemoForm();
                        dForm.ShowDialog();
                        break;
                    }
                }
                lstInfo.Items.Add("Update Done !");
                picSync.Enabled = false;
                MessageBox.Show("Update Done !", "Update Done !", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (btnClose.Text.Equals(CLOSE))
            {
                Close();
            }

            else if (btnClose.Text.Equals(STOP))
            {
                MessageBox.Show("Interruption");
                btnClose.Text = CLOSE;
            }
        }



        private void btnMoreLess_Click(object sender, EventArgs e)
        {
            // The match ignores case and looks for "more" anywhere in the caption, so both the
            // designer text "More>>>" and "More >>>" expand the form to show the log.
            if (btnMoreLess.Text.ToLower().IndexOf("more") > -1)
            {
                btnMoreLess.Text = "Less <<<";
                this.Height = 510;
            }
            else
            {
                btnMoreLess.Text = "More >>>";
                this.Height = 270;
            }
        }
        #endregion
    }
}
