/*
 * Check box that uses the form colors and font, and swaps to focus colors while it has focus, so
 * the focused box stands out.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CRS290NET.gui {
    public class CustomCheckBox : CheckBox {
        public CustomCheckBox() {
            this.BackColor = Constants.BACKGROUD_COLOR_FORM;
            this.ForeColor = Constants.EDIT_LABEL_COLOR_FORM;
            this.Font = Constants.LABEL_FONT;
        }

        /// <summary>
        /// Colors change before the base handler runs, so other focus listeners already see the
        /// focused look.
        /// </summary>
        protected override void OnGotFocus(EventArgs e) {
            this.BackColor = Constants.BACKGROUD_FOCUSED_COLOR_FORM;
            this.ForeColor = Constants.LABEL_IN_FOCUS_FORE_COLOR;
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e) {
            this.BackColor = Constants.BACKGROUD_COLOR_FORM;
            this.ForeColor = Constants.EDIT_LABEL_COLOR_FORM;
            base.OnLostFocus(e);
        }
    }
}
