/*
 * Builds a modal prompt for the user code, with a masked text box and a line showing the
 * communicator's remaining password attempts. The caller reads passwordText after the dialog
 * returns. The OK menu item sets DialogResult to OK, and when both is true a cancel item sets it
 * to Cancel. Setting DialogResult closes a form that was shown with ShowDialog.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CRS290NET.gui
{
    public class CommandPasswordForm : Form
    {
        /// <summary>
        /// Read only in the constructor, to get its PasswordTries count.
        /// </summary>
        private Comunicator tmpComunicator;

        public TextBox passwordText;

        private Label atemptsLeftLabel;

        private MenuItem okItem;
        private MenuItem undoItem;

        /// <summary>
        /// When both is false, only OK is offered, so the menu gives no way to answer with Cancel.
        /// </summary>
        public CommandPasswordForm(Comunicator comunicator, bool both)
        {
            this.Text = Properties.Resources.passwordTitle;

            tmpComunicator = comunicator;

            this.BackColor = Color.Black;

            okItem = new MenuItem();
            okItem.Text = Properties.Resources.ok;
            okItem.Click += new EventHandler(okItem_Click);

            Menu = new MainMenu();
            Menu.MenuItems.Add(okItem);

            if (both)
            {
                undoItem = new MenuItem();
                undoItem.Text = Properties.Resources.cancel;
                undoItem.Click += new EventHandler(undoItem_Click);

                Menu.MenuItems.Add(undoItem);
            }

            passwordText = new TextBox();
            passwordText.Font = Constants.TEXT_FONT;
            passwordText.BackColor = Constants.FIELD_BACKGROUND_FOCUSED;
            passwordText.ForeColor = Color.Black;
            passwordText.Dock = DockStyle.Top;
            // Masks the typed characters on screen; Text still holds the plain input.
            passwordText.PasswordChar = '*';

            atemptsLeftLabel = new Label();
            atemptsLeftLabel.Font = Constants.LABEL_FONT;
            atemptsLeftLabel.ForeColor = Constants.EDIT_LABEL_COLOR_FORM;
            atemptsLeftLabel.Dock = DockStyle.Top;

            Label passwordLabel = new Label();
            passwordLabel.Text = Properties.Resources.userCode + Constants.SYMBOL_EDIT_LABEL;
            passwordLabel.TextAlign = ContentAlignment.TopLeft;
            passwordLabel.Font = Constants.LABEL_FONT;
            passwordLabel.ForeColor = Constants.EDIT_LABEL_COLOR_FORM;
            passwordLabel.Dock = DockStyle.Top;

            // The attempt count is read once, at construction, and does not update while the form
            // is open.
            string tries = tmpComunicator.PasswordTries.ToString();
            atemptsLeftLabel.Text = Properties.Resources.attemptsLeft + Constants.SYMBOL_EDIT_LABEL + " " + tries; 
                        
            // Top-docked controls stack with the last one added at the top, so the form reads
            // label, then password box, then attempts left.
            this.Controls.Add(atemptsLeftLabel);
            this.Controls.Add(passwordText);
            this.Controls.Add(passwordLabel);

            // The client area holds the three rows; the menu lies outside it.
            this.ClientSize = new Size(this.ClientSize.Width, passwordLabel.Height + passwordText.Height + atemptsLeftLabel.Height);
        }

        public void undoItem_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        public void okItem_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
    }
}
