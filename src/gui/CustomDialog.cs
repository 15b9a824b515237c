/*
 * Shows a modal message box that fills the lower half of the primary screen's working area, with a
 * coloured title strip above a framed text label and soft-menu items that decide the returned
 * DialogResult. The constructor builds the labels and panel once; each show method then fills in
 * the text, picks a colour, adds its menu items, attaches the controls and blocks in ShowDialog.
 * Setting DialogResult from a menu or timer handler ends that modal loop and becomes the return
 * value. HasTimer and Interval must be set before showError or showInfo for the dialog to close by
 * itself.
 */
using System;
using System.Windows.Forms;
using CRS290NET.Properties;
using System.Drawing;

namespace CRS290NET.gui
{
    public class CustomDialog : Form
    {
        /// <summary>
        /// Width in pixels of the coloured frame left visible around textLabel inside panel; it is
        /// subtracted twice from each panel dimension, once per side.
        /// </summary>
        private const int BORDER = 3;
        private MainMenu menu;
        private MenuItem okItem;
        private MenuItem cancelItem;
        /// <summary>
        /// Dialog height, half of the working area's height, computed once here and reused for both
        /// the form and the panel sizes.
        /// </summary>
        private int h;
        private Label titleLabel;
        private Label textLabel;
        private Panel panel;
        private Timer timer;
        /// <summary>
        /// Only showError and showInfo read this flag; showConfirmation never starts a timer.
        /// </summary>
        private Boolean hasTimer = false;
        /// <summary>
        /// Auto-close delay in milliseconds handed to the timer, three seconds unless Interval is
        /// changed first.
        /// </summary>
        private int interval = 3000;

        public CustomDialog()
        {
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            FormBorderStyle = FormBorderStyle.None;
            menu = new MainMenu();
            
            h = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / 2;
            
            
            titleLabel = new System.Windows.Forms.Label();
            titleLabel.Font = Constants.LABEL_FONT;
            titleLabel.ForeColor = Color.Black;
            titleLabel.TextAlign = ContentAlignment.TopCenter;
            titleLabel.Width = this.Width;
            titleLabel.Dock = DockStyle.Top;
            titleLabel.Location = new Point(0, 0);


            panel = new Panel();
            // The panel sits just under the title label and takes the rest of the height, so title
            // plus panel add up to h.
            panel.Location = new Point(0, titleLabel.Height );
            panel.Height = h - titleLabel.Height;
            panel.Width = this.Width;
            panel.BackColor = Color.Blue;

            textLabel = new System.Windows.Forms.Label();
            // Shrinking by BORDER on each side and offsetting by BORDER leaves a strip of the
            // panel's colour on every edge; a 240-wide panel gives a 234-wide label at x = 3.
            textLabel.Width = panel.Width - 2*BORDER;
            textLabel.Height = panel.Height - 2*BORDER;
            textLabel.BackColor = Constants.FIELD_BACKGROUND_FOCUSED;
            textLabel.Font = Constants.LABEL_FONT;
            textLabel.ForeColor = Color.Black;
            textLabel.Location = new Point(CustomDialog.BORDER, CustomDialog.BORDER);			
            
            
            panel.Controls.Add(textLabel);

           

        }

        public DialogResult showError(String title, String text)
        {
                       
            okItem = new MenuItem();
            okItem.Text = global::CRS290NET.Properties.Resources.ok;
            okItem.Click += new System.EventHandler(this.okItem_Click);
            menu.MenuItems.Add(okItem);

            titleLabel.Text = title;
            titleLabel.BackColor = Constants.ERROR_DIALOG_COLOR;           
            panel.BackColor = Constants.ERROR_DIALOG_COLOR;           
            textLabel.Text = text;


            this.SuspendLayout();
            this.Menu = menu;
            this.Height = h;
            this.Controls.Add(titleLabel);
            this.Controls.Add(panel);
            // This places the dialog's bottom edge half the non-working strip above the screen's
            // bottom. With a 320-pixel screen and a 294-pixel working area, h is 147, so y = 320 -
            // 147 - 13 = 160.
            this.Location = new System.Drawing.Point(0, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - h - (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height)/2);
            this.ResumeLayout(false);
            if (hasTimer)
            {
                // A new timer is made on each call; okItem_Click or timer_Tick disposes it.
                timer = new Timer();
                timer.Interval = interval;
                timer.Tick += new EventHandler(timer_Tick);
                timer.Enabled = true;
            }
           
            // Blocks until a handler sets DialogResult, then returns that value.
            return ShowDialog();


        }

        public DialogResult showInfo(String title, String text)
        {

            okItem = new MenuItem();
            okItem.Text = global::CRS290NET.Properties.Resources.ok;
            okItem.Click += new System.EventHandler(this.okItem_Click);
            menu.MenuItems.Add(okItem);

            titleLabel.Text = title;
            titleLabel.BackColor = Constants.INFO_DIALOG_COLOR;
            panel.BackColor = Constants.INFO_DIALOG_COLOR;
            textLabel.Text = text;

            this.SuspendLayout();
            this.Menu = menu;
            this.Height = h;
            this.Controls.Add(titleLabel);
            this.Controls.Add(panel);
            this.Location = new System.Drawing.Point(0, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - h - (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height) / 2);
            this.ResumeLayout(false);
            if (hasTimer)
            {
                timer = new Timer();
                timer.Interval = interval;
                timer.Tick += new EventHandler(timer_Tick);
                timer.Enabled = true;
            }

            return ShowDialog();


        }

        public DialogResult showConfirmation(String title, String text)
        {

            okItem = new MenuItem();
            okItem.Text = global::CRS290NET.Properties.Resources.ok;
            // Here the OK item reports Yes and the cancel item reports No, unlike the plain OK
            // result of the other two dialogs.
            okItem.Click += new System.EventHandler(this.yesItem_Click);
            menu.MenuItems.Add(okItem);

            cancelItem = new MenuItem();
            cancelItem.Text = global::CRS290NET.Properties.Resources.cancel;
            cancelItem.Click += new System.EventHandler(this.noItem_Click);
            menu.MenuItems.Add(cancelItem);


            titleLabel.Text = title;
            titleLabel.BackColor = Constants.CONFIRMATION_DIALOG_COLOR;            
            panel.BackColor = Constants.CONFIRMATION_DIALOG_COLOR;
            textLabel.Text = text;



            this.SuspendLayout();


            this.Menu = menu;
            this.Height = h;
            this.Controls.Add(titleLabel);
            this.Controls.Add(panel);

            this.Location = new System.Drawing.Point(0, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - h - (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height) / 2);
            this.ResumeLayout(false);

            return ShowDialog();


        }

        public Boolean HasTimer
        {
            get { return hasTimer; }
            set { hasTimer = value; }
        }

        public int Interval
        {
            get { return interval; }
            set { interval = value; }
        }

        private void cancelItem_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void okItem_Click(object sender, EventArgs e)
        {
            // The timer exists only when HasTimer was set, so it is checked for null before being
            // disposed.
            if (timer != null)
                timer.Dispose();
            this.DialogResult = DialogResult.OK;
        }

        private void yesItem_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
        }

        private void noItem_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Disposing first stops further ticks. The timeout returns the same OK result that
            // pressing the OK item gives.
            timer.Dispose();
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
