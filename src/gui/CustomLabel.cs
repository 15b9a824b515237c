using System;
using System.Windows.Forms;

namespace CRS290NET.gui {
    /// <summary>
    /// Label of an edit field, docked to the top above the field it names.
    /// </summary>
    public class CustomLabel : Label {
        public CustomLabel() {
            this.Font = Constants.LABEL_FONT;
            this.ForeColor = Constants.EDIT_LABEL_COLOR_FORM;
            this.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.Dock = DockStyle.Top;
        }
    }
}
