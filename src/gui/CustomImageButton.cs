/*
 * A focusable button made of a picture box and an optional text label, which it lays out itself on
 * every paint. Clicks and focus changes on the inner picture box are forwarded to the button's own
 * handlers, so focus styling and execute behave the same whether the image or the button is
 * touched. A click on a button that is not yet focused only focuses it; a click while focused
 * calls the virtual execute, which subclasses override. Height is recomputed from image, padding,
 * border and wrapped label height whenever the label or the border size changes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CRS290NET.gui
{
    public class CustomImageButton : Control
    {
        private System.ComponentModel.IContainer components;
        private Color backColorNotInFocus;
        private Color backColorInFocus;
        private Color foreColorInFocus;
        private Color foreColorNotInFocus;
        private CustomPictureBox imagebox;
        private Label label;
        /// <summary>
        /// Shared by all instances; TextLabelAlignemnt also returns it for buttons without a label.
        /// </summary>
        private static ContentAlignment defaultTextLabelAlignment = ContentAlignment.TopCenter;
        private LabelPositionType labelPosition;
        /// <summary>
        /// Set only through setPadding and zero until then; updateSize, getHeight and the RIGHT
        /// layout all read these values.
        /// </summary>
        private int paddingLeft, paddingRight, paddingTop, paddingButtom;

        public enum LabelPositionType
        {
            BUTTON,
            RIGHT,
        }
        /// <summary>
        /// True between OnGotFocus and OnLostFocus; OnClick uses it to decide between taking focus
        /// and executing.
        /// </summary>
        bool alreadyFocused = false;

        public bool AlreadyFocused
        {
            get { return alreadyFocused; }
            set { alreadyFocused = value; }
        }

        private bool selectable = true;

        public CustomImageButton(Bitmap image, Bitmap imageDown)
        {
            components = new System.ComponentModel.Container();
            this.Dock = DockStyle.Fill;
            this.BackColor = Color.Black;
            // The picture box receives a reference to this button along with the normal and down
            // images.
            this.imagebox = new CustomPictureBox(image, imageDown,this);

            this.imagebox.LostFocus += new EventHandler(imagebox_LostFocus);
            this.imagebox.GotFocus += new EventHandler(imagebox_GotFocus);
            this.imagebox.Click += new EventHandler(imagebox_Click);
            this.Controls.Add(imagebox);
            // No label exists yet and padding is zero here, so the height becomes image height
            // plus twice BorderSize.
            updateSize();
            this.TabStop = true;                    
            backColorNotInFocus = Constants.BACKGROUD_COLOR_FORM;
            backColorInFocus = Constants.BACKGROUD_FOCUSED_COLOR_FORM;
            foreColorNotInFocus = Constants.LABEL_NOT_IN_FOCUS_FORE_COLOR;
            foreColorInFocus = Constants.LABEL_IN_FOCUS_FORE_COLOR;
            this.imagebox.BorderColor = Constants.BACKGROUD_FOCUSED_COLOR_FORM;
            
           
        }

        /// <summary>
        /// Forwarding these events lets a tap on the image run the button's own focus and click
        /// logic.
        /// </summary>
        private void imagebox_Click(object sender, EventArgs e)
        {
            this.OnClick(e);
        }

        private void imagebox_GotFocus(object sender, EventArgs e)
        {
            this.OnGotFocus(e);
        }

        private void imagebox_LostFocus(object sender, EventArgs e)
        {
            this.OnLostFocus(e);
        }

        /// <summary>
        /// The label width is the measured one-line width of the text in this control's font;
        /// updateSize then turns that width into a line count and a label height.
        /// </summary>
        public CustomImageButton(String text, Bitmap image, Bitmap imageDown):this(image,imageDown)
        {
            this.labelPosition = LabelPositionType.BUTTON;
            this.Dock = DockStyle.Fill;       
            label = new Label();
            label.Text = text;
            label.TextAlign = defaultTextLabelAlignment;
            Graphics gc = this.CreateGraphics();
            SizeF size = gc.MeasureString(text, this.Font);
            gc.Dispose();
            label.Width = (int)size.Width;           
            this.Controls.Add(label);
            if (label != null)
            {
                label.BackColor = this.backColorNotInFocus;
                label.ForeColor = this.foreColorNotInFocus;
                label.Font = this.Font;
            }            
            updateSize();            
        }
        

        /// <summary>
        /// Text-only button: both images are passed on as null.
        /// </summary>
        public CustomImageButton(String text)
            : this(text, null, null)
        {            
        }

       
        /// <summary>
        /// Setting the border recomputes the height, because updateSize adds twice the border size.
        /// </summary>
        public int BorderSize
        {
            get
            {
                return this.imagebox.BorderSize;
            }
            set
            {                
                this.imagebox.BorderSize = value;
                updateSize();
            }
        }
       

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Enables or disables the button, its picture box and its label together. An enabled
        /// button shows the normal image; a disabled one shows the down image.
        /// </summary>
        public bool Selectable
        {
            get
            {
                return selectable;
            }
            set
            {
                this.selectable = value;
                this.Enabled = value;
                if (this.imagebox != null)
                {
                    this.imagebox.Enabled = value;
                    if (value)
                    {
                        this.imagebox.Image = this.imagebox.UnfocusedImage;
                    }
                    else
                    {
                        this.imagebox.Image = this.imagebox.FocusedImage;
                    }
                }
                if (this.label != null)
                {
                    this.label.Enabled = value;
                }
            }
        }       

        /// <summary>
        /// Image maps to the picture box's UnfocusedImage and ImageDown to its FocusedImage.
        /// </summary>
        public Bitmap Image
        {
            get
            {
                return imagebox.UnfocusedImage;
            }
            set
            {
                imagebox.UnfocusedImage = value;                
            }
        }

        public Bitmap ImageDown
        {
            get
            {
                return imagebox.FocusedImage;
            }
            set
            {
                imagebox.FocusedImage = value;
            }
        }      
        
        /// <summary>
        /// Only stored here; it takes effect at the next paint, when setLocations reads it. The
        /// default enum value is BUTTON.
        /// </summary>
        public LabelPositionType LabelPosition
        {
            get
            {
                return labelPosition;
            }
            set
            {
                labelPosition = value;
            }            
        }

        public ContentAlignment TextLabelAlignemnt
        {
            get
            {
                if (label != null)
                {
                    return label.TextAlign;
                }
                else
                {
                    return defaultTextLabelAlignment;
                }
            }
            set
            {
                if (label != null)
                {
                    label.TextAlign = value;
                }
            }
        }        

        /// <summary>
        /// Layout is redone on every paint, so size or position changes show on the next repaint;
        /// in RIGHT mode this also resets Height.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            setLocations();
            base.OnPaint(e);
        }

        /// <summary>
        /// Colours change only when the image has no border. The image shown depends on Selectable,
        /// not on focus. Setting alreadyFocused here is what lets the next click execute.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (this.imagebox.BorderSize == 0)
            {
                this.BackColor = backColorInFocus;
                this.ForeColor = foreColorInFocus;
                if (label != null)
                {
                    this.label.BackColor = backColorInFocus;
                    this.label.ForeColor = foreColorInFocus;
                }
            }
            if (this.Selectable)
            {
                this.imagebox.Image = this.imagebox.UnfocusedImage;
            }
            else
            {
                this.imagebox.Image = this.imagebox.FocusedImage;
            }
            this.Refresh();
            alreadyFocused = true;
        }

        /// <summary>
        /// Mirror of OnGotFocus: it restores the unfocused colours when there is no border and
        /// clears alreadyFocused.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (this.imagebox.BorderSize == 0)
            {
                this.BackColor = backColorNotInFocus;
                this.ForeColor = foreColorNotInFocus;
                if (label != null)
                {
                    this.label.BackColor = backColorNotInFocus;
                    this.label.ForeColor = foreColorNotInFocus;
                }
            }
            if (this.Selectable)
            {
                this.imagebox.Image = this.imagebox.UnfocusedImage;
            }
            else
            {
                this.imagebox.Image = this.imagebox.FocusedImage;
            }            
            this.Refresh();            
            alreadyFocused = false;
        }

        /// <summary>
        /// The Click event is raised in both cases. Example: the first tap on an unfocused button
        /// calls Focus, OnGotFocus sets AlreadyFocused, and only the second tap reaches execute.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (this.AlreadyFocused)
            {               
                this.execute();
            }
            else
            {                
                this.Focus();
                return;
            }                     
        }       

        /// <summary>
        /// Places the image and label inside the current bounds. With no label, the image is
        /// centred both ways.
        /// </summary>
        private void setLocations()
        {
            int height;
            int width;

            if (this.hasLabel())
            {
                if (this.labelPosition == LabelPositionType.BUTTON)
                {
                    // BUTTON example: Height 100, image 40 high, label 20 high leaves 40 spare, so
                    // the image sits at y 20 and the label at y 60, stretched to the full width.
                    height = this.Height - (this.imagebox.Height + this.label.Height);
                    int pitWidth = this.Width - this.imagebox.Width;
                    this.imagebox.Location = new Point(pitWidth / 2, height / 2);
                    this.label.Width = this.Width;
                    this.label.Location = new Point(0, height / 2 + this.imagebox.Height);
                }
                else if (this.labelPosition == LabelPositionType.RIGHT)
                {
                    // RIGHT example: Width 200, image 32 wide, padding 10 on each side gives label
                    // width 148 and spare width 20. The image goes to x 10 and the label to x 42;
                    // the height becomes image height plus top and bottom padding.
                    this.Height = this.imagebox.Height + this.paddingTop + this.paddingButtom;
                    label.Width = this.Width - this.imagebox.Width - this.paddingLeft - this.paddingRight;
                    height = this.Height - this.imagebox.Height;

                    width = this.Width - (this.imagebox.Width + label.Width);
                    this.imagebox.Location = new Point(width / 2, height / 2);

                    // A label at least as tall as the button is clipped to Height and top-aligned;
                    // otherwise it is centred vertically.
                    if (label.Height >= this.Height)
                    {
                        label.Height = this.Height;
                        this.label.Location = new Point(width / 2 + this.imagebox.Width, 0);
                    }
                    else
                    {
                        height = this.Height - label.Height;
                        this.label.Location = new Point(width / 2 + this.imagebox.Width, height / 2);
                    }
                    return;
                }
            }
            else
            {
                height = this.Height - this.imagebox.Height;
                int pitWidth = this.Width - this.imagebox.Width;
                this.imagebox.Location = new Point(pitWidth / 2, height / 2);
            }
        }
        
        /// <summary>
        /// Each call grows the current Height and Width by the padding sums, so two calls grow the
        /// size twice while the fields keep only the latest values. No layout runs here; it takes
        /// effect at the next paint.
        /// </summary>
        public void setPadding(int top,int buttom,int left,int right)
        {
            this.paddingButtom = buttom;
            this.paddingTop = top;
            this.paddingLeft = left;
            this.paddingRight = right;
            this.Height += paddingButtom + paddingTop;
            this.Width += paddingLeft + paddingRight;
        }

        public virtual void execute()
        {
        }

        public bool hasLabel()
        {
            return this.label == null ? false : true;
        }

        /// <summary>
        /// Unlike updateSize, this height leaves out the border; the label counts only in BUTTON
        /// position.
        /// </summary>
        public int getHeight()
        {
            if (this.label == null)
            {
                return this.imagebox.Height + this.paddingTop + this.paddingButtom;
            }
            if (this.labelPosition == LabelPositionType.BUTTON)
            {
                return this.imagebox.Height + this.paddingTop + this.paddingButtom + this.label.Height;
            }
            else
            {
                return this.imagebox.Height + this.paddingTop + this.paddingButtom;
            }
        }

        /// <summary>
        /// Example: text measuring 150 px in a 100 px label gives floor(1.5) + 1 = 2 lines, so the
        /// label height is twice the measured line height. The total height is image height plus
        /// padding, label height and twice the border.
        /// </summary>
        private void updateSize()
        {
            if (this.imagebox != null)
            {
                this.Height = this.imagebox.Height + this.paddingTop + this.paddingButtom + this.BorderSize * 2;
            }
            if (this.label != null)
            {
                Graphics gc = this.CreateGraphics();
                SizeF size = gc.MeasureString(label.Text, this.Font);
                gc.Dispose();
                double x = size.Width / label.Width;
                int nLabelLines = (int)Math.Floor(x) + 1;
                label.Height =  nLabelLines * (int)size.Height;
                this.Height = this.imagebox.Height + this.paddingTop + this.paddingButtom + this.label.Height + this.BorderSize * 2;
            }
        }
    }
}
