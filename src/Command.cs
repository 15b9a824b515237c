/*
 * Abstract base for commands that compile to SMS text: subclasses supply the parameter list and
 * the full compileText, and the shorter overloads pass null for a missing device or value list. It
 * also keeps a display name and an image id, and loads the matching image wrapper lazily.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System;
using CRS290NET.gui;

namespace CRS290NET {
    /// <summary>
    /// Lets XmlSerializer read and write both subclasses wherever a Command is declared.
    /// </summary>
    [XmlInclude(typeof(SimpleCommand))]
    [XmlInclude(typeof(CompositeCommand))]
    public abstract class Command {
        public const string SEPARATOR = "/";
        public const string POINT = ".";
        private short imageId = Constants.DEFAULT_COMMAND_IMAGE;
        private String name = "";

        [NonSerialized]
        private ImageWrapper iw;

        public Command() {
            this.imageId = Constants.DEFAULT_COMMAND_IMAGE;
        }

        public abstract List<CommandParameter> getParameters();
        public String Name {
            get { return name; }
            set { name = value; }
        }

        public abstract String compileText(Device device, List<String> parameters);

        public String compileText() {
            return compileText(null, null);
        }

        public String compileText(List<String> parameters) {
            return compileText(null, parameters);
        }

        public String compileText(Device device) {
            return compileText(device, null);
        }

        /// <summary>
        /// Folds the three enum values into one int by repeatedly multiplying by 11 and adding; for
        /// values 1, 2 and 3 it gives 7*11+1=78, then 78*11+2=860, then 860*11+3=9463.
        /// </summary>
        public static int hashCode(ComunicatorTypes type, ComunicatorLanguages language, DeviceAreas area) {
            int hash = 7;
            hash = 11 * hash + (int)type;
            hash = 11 * hash + (int)language;
            hash = 11 * hash + (int)area;
            return hash;
        }

        public ImageWrapper Iw {
            get {
                // Loaded from ImageId on first read and then cached; changing ImageId afterwards
                // does not clear the cached wrapper.
                if (iw == null) {
                    iw = Utilities.getImageWrapper(ImageId);
                }
                return iw;
            }
            set {
                this.iw = value;
            }
        }

        public short ImageId {
            get {
                return imageId;
            }
            set {
                imageId = value;
            }
        }

    }
}
