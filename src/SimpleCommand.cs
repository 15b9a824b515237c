/*
 * Holds one command text and compiles it to an optional device code prefix, the text and each
 * non-null parameter value, joined by points. Its parameter list is what the input panels read to
 * build their fields.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CRS290NET {
    public class SimpleCommand : Command {
        private List<CommandParameter> parameters;
        private String text = "";
        private Boolean deviceDependent;

        public SimpleCommand() {
            deviceDependent = true;
            parameters = new List<CommandParameter>();
        }

        public List<CommandParameter> Parameters {
            set { parameters = value; }
        }

        public Boolean DeviceDependent {
            get { return deviceDependent; }
            set { deviceDependent = value; }
        }

        public void setText(String text) {
            this.text = text;
        }

        public Boolean hasParameters() {
            return parameters.Count > 0;
        }

        public void addParameter(CommandParameter parameter) {
            parameters.Add(parameter);
        }

        public override String compileText(Device device, List<String> values) {
            StringBuilder sb = new StringBuilder();
            // The prefix is added only when the command is device dependent, which is the default,
            // and a device is given.
            if (DeviceDependent && device != null) {
                sb.Append(device.Code);
                sb.Append(POINT);
            }
            sb.Append(text);

            if (values != null) {
                int i = 0;
                String value;
                // Values match parameters by position, so the list must have at least as many
                // entries. A null value adds nothing but still uses its slot: device code D, text
                // T and values [1, null, 3] give D.T.1.3.
                foreach (CommandParameter parameter in parameters) {
                    value = values[i];
                    if (value != null) {
                        sb.Append(POINT);
                        sb.Append(value);
                    }
                    i++;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the live list, so a caller that changes it changes this command.
        /// </summary>
        public override List<CommandParameter> getParameters() {
            return parameters;
        }
    }
}
