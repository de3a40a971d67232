/*
 * Shows a modal password prompt with masked input and hands back both the button that ended it and
 * the text typed. The box is built, shown and disposed within the one call.
 */
using System.Windows.Forms;

namespace Excel2AccessAddIn.Utils
{
    /// <summary>
    /// A modal box that asks for one line of text.
    /// </summary>
    class InputBox
    {
        public DialogResult ReturnCode { get; private set; }
        public string Text { get; private set; }

        public static InputBox Show(string prompt)
        {
            using (Form form = new Form())
            {
                Label label = new Label { Text = prompt, Left = 10, Top = 10, Width = 360 };
                // UseSystemPasswordChar shows the typed characters masked.
                TextBox textBox = new TextBox { Name = "txtInput", Left = 10, Top = 35, Width = 360, UseSystemPasswordChar = true };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 214, Top = 70 };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 295, Top = 70 };
                form.Text = "Password";
                form.ClientSize = new System.Drawing.Size(380, 105);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.Controls.AddRange(new Control[] { label, textBox, ok, cancel });
                // Enter presses OK and Escape presses Cancel; either button's DialogResult ends
                // ShowDialog with that result.
                form.AcceptButton = ok;
                form.CancelButton = cancel;

                InputBox result = new InputBox();
                // Closing the box from its title bar also gives Cancel.
                result.ReturnCode = form.ShowDialog();
                // The text is read whatever the result and before the using block disposes the
                // form, so callers tell OK from Cancel only by ReturnCode.
                result.Text = textBox.Text;
                return result;
            }
        }
    }
}
