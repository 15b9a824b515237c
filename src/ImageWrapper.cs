using System.Drawing;

namespace CRS290NET
{
    /// <summary>
    /// Image wrapper class. Wraps an image (Bitmap object).
    /// A rollower image could be associated.
    /// </summary>
    public class ImageWrapper
    {

        private Bitmap image;

        private Bitmap rolloverImage;

        private short id;

        /// <summary>
        /// Null constructor
        /// </summary>
        public ImageWrapper()
        {
        }

        /// <summary>
        /// Image wrapper constructor with id parameter
        /// </summary>
        /// <param name="id">Image id</param>
        public ImageWrapper(short id)
        {
            this.id = id;
        }

        /// <summary>
        /// RolloverImage property. Sets the rool over image too.
        /// </summary>
        public Bitmap RolloverImage
        {
            get { return rolloverImage; }
            // The setter stores a greyscale copy flattened against the form background rather than
            // the bitmap passed in.
            set { rolloverImage = Utilities.toGreyScale (value, Constants.BACKGROUD_COLOR_FORM); }
        }

        /// <summary>
        /// <see cref="Image">Image</see> property
        /// </summary>
        public Bitmap Image
        {
            get { return image; }
            set { image = value; }
        }

        /// <summary>
        /// Image id
        /// </summary>
        public short Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Is this a file?.
        /// </summary>
        /// <returns>true if file, false otherwise</returns>
        public bool isFile()
        {
            // Ids at or above the custom images index belong to images imported from file; lower
            // ids are built-in images.
            return (Id >= Constants.CUSTOM_IMAGES_INDEX);
        }
    }

}
