using System;

using System.Windows.Forms;
using System.Drawing;

namespace CRS290NET.gui {
    /// <summary>
    /// Splash form class
    /// </summary>
    public class SplashForm : Form
    {

        /// <summary>
        /// Timer time for splash
        /// </summary>
        private System.Windows.Forms.Timer timer;

        /// <summary>
        /// CRS290NET splash form constructor
        /// </summary>
        public SplashForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.WindowState = FormWindowState.Maximized;
            this.TopMost = true;
            // The colour is a packed RGB integer with no alpha byte, so full alpha is set on it.
            this.BackColor = Color.FromArgb(255, Color.FromArgb(13353920));

            timer = new System.Windows.Forms.Timer();
            // The splash closes by itself after three seconds.
            timer.Interval = 3000;
            timer.Tick += new System.EventHandler(timer_Tick);
            timer.Enabled = true;
        }

        /// <summary>
        /// Paint callback. Paint the splash image.
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            Image image = Properties.Resources.splash;

            // The image is centred; with a form 240 wide and an image 200 wide, x is 20.
            int x = (this.Width - image.Width) / 2;
            int y = (this.Height - image.Height) / 2;

            SolidBrush borderColor = new SolidBrush(Constants.BACKGROUD_FOCUSED_COLOR_FORM);

            // The fill extends BORDER_SIZE beyond every edge of the image so that a frame shows
            // once the image is drawn over it.
            g.FillRectangle(borderColor, x - Constants.BORDER_SIZE, y - Constants.BORDER_SIZE,
                image.Width + Constants.BORDER_SIZE * 2, image.Height + Constants.BORDER_SIZE * 2);
            g.DrawImage(image, x, y);
            borderColor.Dispose();
            image.Dispose();
        }

        /// <summary>
        /// Timer callback. Close the splash window
        /// </summary>
        /// <param name="o">Object</param>
        /// <param name="e">EventArgs</param>
        private void timer_Tick(object o, EventArgs e)
        {
            timer.Dispose();
            this.Close();
        }
    }
}
