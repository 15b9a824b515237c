using System.Windows.Forms;
using System.Drawing;

namespace CRS290NET.gui
{
    /// <summary>
    /// Picture box custom component. Defines an area for an image. 
    /// </summary>
    public class CustomPictureBox : PictureBox
    {

        /// <summary>
        /// The size of the focused border
        /// </summary>
        private int borderSize;

        /// <summary>
        /// The container custom image button
        /// </summary>
        private CustomImageButton cmi;

        /// <summary>
        /// The unfocused image
        /// </summary>
        private Bitmap unfocusedImage;

        /// <summary>
        /// The focused image
        /// </summary>
        private Bitmap focusedImage;

        /// <summary>
        /// The unfocused image property
        /// </summary>
        public Bitmap UnfocusedImage
        {
            get { return unfocusedImage; }
            set { unfocusedImage = value; Image = value; }
        }

        /// <summary>
        /// The focused image property
        /// </summary>
        public Bitmap FocusedImage
        {
            get { return focusedImage; }
            set { focusedImage = value; }
        }

        /// <summary>
        /// The default focused border color
        /// </summary>
        private Color borderColor = Color.Blue;

        /// <summary>
        /// Custom picture box constructor
        /// </summary>
        /// <param name="cmi">The containter custom image button</param>
        public CustomPictureBox(CustomImageButton cmi)
        {

            this.cmi = cmi;
            // borderSize is still zero here, so the box starts at the icon size until BorderSize
            // is set.
            Width = Constants.ICON_WIDTH + 2 * borderSize;
            Height = Constants.ICON_WIDTH + 2 * borderSize;
        }

        /// <summary>
        /// The border size property
        /// </summary>
        public int BorderSize
        {
            get { return borderSize; }
            set
            {
                borderSize = value;
                // The box grows by the border on each side; an icon width of 48 with a border of 2
                // gives 52.
                Width = Constants.ICON_WIDTH + 2 * borderSize;
                Height = Constants.ICON_WIDTH + 2 * borderSize;
            }
        }

        /// <summary>
        /// The border color property
        /// </summary>
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        /// <summary>
        /// Custom picture box constructor
        /// </summary>
        /// <param name="unfocusedImage">The default image</param>
        /// <param name="focusedImage">The focused image</param>
        /// <param name="cmi">Container custom image button</param>
        public CustomPictureBox(Bitmap unfocusedImage, Bitmap focusedImage, CustomImageButton cmi)
            : this(cmi)
        {
            UnfocusedImage = unfocusedImage;
            FocusedImage = focusedImage;
        }

        /// <summary>
        /// Paint callback
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The image is drawn inset by the border so the background fill shows as a frame
            // around it.
            e.Graphics.DrawImage(Image, borderSize, borderSize);
        }


        /// <summary>
        /// Paint the background. If focused, paint a blue rectangle as focused border.
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            // The frame colour follows the focus of the containing button, not of the picture box
            // itself.
            if (cmi.Focused)
            {
                Brush colorRectangle = new SolidBrush(BorderColor);
                e.Graphics.FillRectangle(colorRectangle, 0, 0, Width, Height);
                colorRectangle.Dispose();
            }
            else
            {
                Brush colorRectangle = new SolidBrush(Color.Black);
                e.Graphics.FillRectangle(colorRectangle, 0, 0, Width, Height);
                colorRectangle.Dispose();
            }
        }
    }
}
