/*
 * Builds the demo edition's fixed-size modal notice: a label stating the limits of 5 linkings per
 * workbook and 4 records per sync, and one OK button. The tests pass its title, "Demo edition", to
 * Ui.Close.
 */
using System.Windows.Forms;

namespace Excel2AccessAddIn
{
    /// <summary>
    /// The demo edition's notice, shown where a workbook reaches its linkings or a sync its records.
    /// </summary>
    public class DemoForm : Form
    {
        public DemoForm()
        {
            Label notice = new Label
            {
                Text = "This is the demo edition.\n\nIt keeps at most 5 linkings in a workbook and syncs at most 4 records at a time.",
                Left = 15, Top = 15, Width = 370, Height = 70
            };
            // The button's DialogResult ends ShowDialog with OK when it is clicked.
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 310, Top = 95 };
            Text = "Demo edition";
            ClientSize = new System.Drawing.Size(400, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Controls.AddRange(new Control[] { notice, ok });
            // Enter also presses OK.
            AcceptButton = ok;
        }
    }
}
