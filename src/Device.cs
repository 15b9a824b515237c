/*
 * Holds one configurable device: its id, display code and name, area, bookmark flag, list position
 * and nine partialization slots, plus an image loaded on demand from its image id. Iw fetches the
 * image wrapper on its first read and caches it, and setting ImageId clears that cache so the next
 * read loads the matching image. The area checks, the AREAS list and equals all work on the stored
 * values only, and equals treats two devices as the same when their Ids match.
 */
using System.Xml.Serialization;
using CRS290NET.gui;

namespace CRS290NET
{
    public class Device
    {
        // identificativo univoco del dispositivo
        private short id;
        private short imageId = Constants.DEFAULT_DEVICE_IMAGE;
        [XmlIgnoreAttribute]
        private ImageWrapper iw;

        private string code = "";
        private string name = "";
        private DeviceAreas area;

        private bool bookmarked = false;

        /// <summary>
        /// Nine slots by default, each a new Partialization with an empty name and both flags
        /// false.
        /// </summary>
        private Partialization[] partializations = new Partialization[] { new Partialization(), new Partialization(), new Partialization(), new Partialization(), new Partialization(), new Partialization(), new Partialization(), new Partialization(), new Partialization() };

        /// <summary>
        /// Sort key used by DevicePositionComparer.
        /// </summary>
        private short position;


        public short Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        [XmlIgnoreAttribute]
        public ImageWrapper Iw
        {
            get
            {
                if (iw == null)
                {
                    iw = Utilities.getImageWrapper(ImageId);
                }
                return iw;
            }
            set
            {
                iw = value;
            }
        }

        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public DeviceAreas Area
        {
            get
            {
                return area;
            }
            set
            {
                area = value;
            }
        }

        public bool Bookmarked
        {
            get
            {
                return bookmarked;
            }
            set
            {
                bookmarked = value;
            }
        }

        public short Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        /// <summary>
        /// Each area check compares the stored area exactly, so a SAI_PARTIALIZED device does not
        /// count as isSAI.
        /// </summary>
        public bool isSCENARI()
        {
            return area == DeviceAreas.SCENARI;
        }

        public bool isSAI()
        {
            return area == DeviceAreas.SAI;
        }

        public bool isCONFORT()
        {
            return area == DeviceAreas.CONFORT;
        }

        public bool isLIGHTS()
        {
            return area == DeviceAreas.LIGHTS;
        }

        public bool isSAI_PARTIALIZED()
        {
            return area == DeviceAreas.SAI_PARTIALIZED;
        }

        public short ImageId
        {
            get
            {
                return imageId;
            }
            set
            {
                imageId = value;
                // Without this reset, Iw would keep returning the image that belongs to the
                // previous id.
                iw = null;
            }
        }

        public Partialization[] Partializations
        {
            get
            {
                return partializations;
            }
            set
            {
                partializations = value;
            }
        }

        /// <summary>
        /// Covers only the four main areas; SAI_PARTIALIZED, SIM and NO_AREA are left out.
        /// </summary>
        public static int[] AREAS = new int[] { (int)DeviceAreas.LIGHTS, (int)DeviceAreas.CONFORT, (int)DeviceAreas.SCENARI, (int)DeviceAreas.SAI };

        /// <summary>
        /// This is a plain method, not an override of Equals, so collections and == do not use it.
        /// The type test is exact, so an instance of a subclass never matches, and only Id is
        /// compared.
        /// </summary>
        public bool equals(object o)
        {
            bool b = false;
            if ((o != null) && (o.GetType() == typeof(Device)))
            {
                Device d = (Device)o;
                b = (d.Id == Id);
            }
            return b;
        }
    }
}
