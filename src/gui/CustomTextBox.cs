/*
 * Text box whose background changes between the normal and focused field colors as focus comes and
 * goes.
 */
using System;
using System.Windows.Forms;

namespace CRS290NET.gui {
    public class CustomTextBox : TextBox {

        public CustomTextBox() {
            this.BackColor = Constants.FIELD_BACKGROUND;
        }

        protected override void OnGotFocus(EventArgs e) {
            this.BackColor = Constants.FIELD_BACKGROUND_FOCUSED;
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e) {
            this.BackColor = Constants.FIELD_BACKGROUND;
            base.OnLostFocus(e);
        }
    }
}
