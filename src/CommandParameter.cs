using System;

namespace CRS290NET
{
    /// <summary>
    /// One value a command takes. Type is 1 temperature, 2 hours, 3 number or 4 text; Text is the
    /// resource key the parameter's label is translated from.
    /// </summary>
    public class CommandParameter
    {
        private short type;
        private String text = "";

        public CommandParameter(short type, String text)
        {
            this.type = type;
            this.text = text;
        }

        public short Type
        {
            get { return type; }
        }

        public String Text
        {
            get { return text; }
        }
    }
}
