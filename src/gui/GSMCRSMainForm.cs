/*
 * Hosts the application's single top-level window and swaps whole screens into it. getInstance
 * creates the form on first use, and setMainPanel replaces its content, caption and soft menu with
 * those of an ApplicationPanel. The form previews every key press, so arrow keys move focus across
 * the current panel's controls; grid panels steer Up and Down through controls they store
 * themselves. The soft input panel and its height are kept in static fields that other code
 * reaches through Ip and IpHeight.
 */
using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using CRS290NET.Properties;

namespace CRS290NET.gui
{
    public class GSMCRSMainForm : Form
    {
        private static GSMCRSMainForm form;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Stays null when creating the InputPanel in the constructor throws, which is why
        /// setMainPanel checks it for null.
        /// </summary>
        private static InputPanel ip;
        private static int ipHeight;
        private ApplicationPanel mainPanel;

        public static InputPanel Ip
        {
            get { return ip; }
            set { ip = value; }
        }

        public static int IpHeight
        {
            get { return ipHeight; }
            set { ipHeight = value; }
        }

        public GSMCRSMainForm()
        {
            components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            // Lets onKeyDown see arrow keys before the focused control handles them.
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(onKeyDown);
            this.BackColor = Constants.BACKGROUD_COLOR_FORM;
            try
            {
                ip = new InputPanel();
            }
            catch (Exception)
            {
            }
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Lazily creates the one shared form on the first call and returns that same instance
        /// afterwards.
        /// </summary>
        public static GSMCRSMainForm getInstance()
        {
            init();
            return form;
        }

        private static void init()
        {
            if (form == null)
            {
                form = new GSMCRSMainForm();                
            }
        }

        /// <summary>
        /// Uses the static form directly, so getInstance must have run before this is called. The
        /// soft input panel is disabled before the panel is swapped, and the window title and menu
        /// are then replaced by the new panel's. The form scrolls back to its top, so the new panel
        /// opens there under Mono, and it is laid out at once, so a docked panel fills the form too.
        /// </summary>
        public static void setMainPanel(ApplicationPanel panel)
        {
            if (ip != null)
            {
                ip.Enabled = false;
            }

            form.SuspendLayout();
            if (form.mainPanel != null)
            {
                for (int i = 0; i < form.Controls.Count; i++)
                {
                    form.Controls.RemoveAt(i);
                }
            }
            form.AutoScrollPosition = new System.Drawing.Point(0, 0);
            form.mainPanel = panel;
            form.Controls.Add(form.mainPanel);
            form.Text = form.mainPanel.Title;
            form.Menu = form.mainPanel.getMenuPanel();
            form.ResumeLayout(true);
            
        }

        private void onKeyDown(object sender, KeyEventArgs e)
        {
            // In a grid panel, Up and Down start a forward search from the control the panel
            // stored for that direction, so focus lands on the control after it in tab order.
            // Elsewhere they step backward or forward from the control that has focus.
            if (e.KeyCode == Keys.Up)
            {
                if (this.mainPanel.IsGridPanel)
                {
                    SelectNextControl(mainPanel.PrevUpFocusedControl, true, true, true, true);
                }
                else
                {

                    SelectNextControl(findFocused(this), false, true, true, true);
                }
            }
            if (e.KeyCode == Keys.Down)
            {
                if (this.mainPanel.IsGridPanel)
                {
                    SelectNextControl(mainPanel.PrevDownFocusedControl, true, true, true, true);
                }
                else
                {

                    SelectNextControl(findFocused(this), true, true, true, true);
                }

            }
            // Left and Right move focus only in grid panels whose Colls is above 1; in other
            // panels these keys do nothing here.
            if (e.KeyCode == Keys.Left)
            {
                if (this.mainPanel.IsGridPanel)
                {
                    if (mainPanel.Colls > 1)
                    {
                        SelectNextControl(findFocused(this), false, true, true, true);
                    }
                }

            }
            if (e.KeyCode == Keys.Right)
            {
                if (this.mainPanel.IsGridPanel)
                {
                    if (mainPanel.Colls > 1)
                    {
                        SelectNextControl(findFocused(this), true, true, true, true);
                    }
                }

            }

        }

        /// <summary>
        /// Depth-first search: returns the control itself when it has focus, otherwise the first
        /// focused descendant found in Controls order, or null when nothing has focus.
        /// </summary>
        public Control findFocused(Control control)
        {
            Control focused = null;
            if (control.Focused)
            {
                focused = control;
            }
            else
            {
                foreach (Control c in control.Controls)
                {
                    focused = findFocused(c);
                    if (focused != null)
                        break;
                }
            }
            return focused;

        }

        /// <summary>
        /// The component container is disposed only on an explicit Dispose, not on the finalizer
        /// path, before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
