/*
 * Modal help window that shows a translated, read-only text for a numeric help id and is closed
 * through a single OK menu item.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CRS290NET.Properties;

namespace CRS290NET.gui
{
    public class HelpForm : Form
    {
        private TextBox text;
        private MenuItem okItem;
        public HelpForm(short id)
        {
            this.AutoScroll = true;
            this.Text = Resources.help;
            this.BackColor = Color.Black;

            this.okItem = new MenuItem();
            this.okItem.Text = Resources.ok;
            this.okItem.Click += new EventHandler(okItem_Click);
            this.Menu = new MainMenu();
            this.Menu.MenuItems.Add(okItem);




            this.text = new TextBox();
            this.text.Font = Constants.LABEL_FONT;
            this.text.BackColor = Constants.FIELD_BACKGROUND_FOCUSED;
            this.text.ForeColor = Color.Black;
            this.text.Dock = DockStyle.Fill;
            this.text.Multiline = true;
            this.text.ReadOnly = true;
            this.text.TabIndex = 0;
            this.text.WordWrap = true;
            // The lookup key is HELP_PREFIX followed by the id's decimal digits, e.g. id 3 appends
            // "3".
            this.text.Text = Utilities.getTranslation(Constants.HELP_PREFIX + id);
            this.Controls.Add(this.text);
        }

        /// <summary>
        /// Setting DialogResult closes the form when it was shown with ShowDialog and returns OK to
        /// the caller.
        /// </summary>
        public void okItem_Click(Object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }
}
