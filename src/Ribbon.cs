/*
 * A tool strip whose two buttons each open a modal form on Excel's active workbook: Link reuses
 * the one shared MasterForm, resetting it first, and Sync builds a new SyncForm each time.
 */
using System;
using System.Windows.Forms;

namespace Excel2AccessAddIn
{
    /// <summary>
    /// The add-in's ribbon: Link opens the linking form, Sync runs the workbook's linkings again.
    /// </summary>
    public class Ribbon : ToolStrip
    {
        public Ribbon()
        {
            // The tests click Items[0] for Link and Items[1] for Sync, so this order matters.
            Items.Add("Link", null, btnLink_Click);
            Items.Add("Sync", null, btnSync_Click);
        }

        private void btnLink_Click(object sender, EventArgs e)
        {
            MasterForm.Instance.ActiveWorkbook = ThisAddIn.Application.ActiveWorkbook;
            MasterForm.Instance.ResetForm();
            MasterForm.Instance.ShowDialog();
        }

        private void btnSync_Click(object sender, EventArgs e)
        {
            SyncForm form = new SyncForm();
            form.SyncWorkbook = ThisAddIn.Application.ActiveWorkbook;
            form.ShowDialog();
        }
    }
}
