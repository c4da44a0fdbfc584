/*
 * Modal prompt for the password of a protected dataset. The constructor lays out a label naming
 * the file, a masked text box and OK and Cancel buttons, and Ask shows the dialog over the owner
 * and returns the typed text or null.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Report.Code.ModelViewController.View.Forms
{
    /// <summary>
    /// Asks for the password of a protected dataset.
    /// </summary>
    public class PasswordDialog : Form
    {
        internal Label promptLabel = new Label();
        internal TextBox passwordTextBox = new TextBox();
        internal Button okButton = new Button();
        internal Button cancelButton = new Button();

        public PasswordDialog(string fileName)
        {
            Text = "Password";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 90);

            promptLabel.Text = "Password for \"" + fileName + "\":";
            promptLabel.SetBounds(10, 8, 300, 18);
            passwordTextBox.UseSystemPasswordChar = true;
            passwordTextBox.SetBounds(10, 28, 300, 20);
            okButton.Text = "OK";
            // Clicking a button with DialogResult set closes the modal dialog with that result;
            // AcceptButton and CancelButton map Enter and Escape to the two buttons.
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(154, 58, 75, 24);
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(235, 58, 75, 24);

            Controls.AddRange(new Control[] { promptLabel, passwordTextBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// The password typed, or null when the user cancels.
        /// </summary>
        public static string Ask(IWin32Window owner, string fileName)
        {
            using (PasswordDialog dialog = new PasswordDialog(fileName))
            {
                // The text is read before the using block disposes the dialog. An empty entry
                // returns "", not null, so callers can still tell OK from Cancel.
                return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.passwordTextBox.Text : null;
            }
        }
    }
}
