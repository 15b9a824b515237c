/*
 * Chains several simple commands into one text joined by the separator, and shares a single flat
 * parameter list among them. getParameters concatenates each part's parameters in order, and
 * compileText slices the value list back in that same order, so the two must stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CRS290NET {
    public class CompositeCommand : Command {
        private List<SimpleCommand> commands;

        public List<SimpleCommand> Commands {
            get { return commands; }
            set { commands = value; }
        }

        public CompositeCommand() {
            commands = new List<SimpleCommand>();
        }

        public void addCommand(SimpleCommand command) {
            commands.Add(command);
        }

        public override string compileText(Device device, List<string> parameters) {
            StringBuilder sb = new StringBuilder();
            int i = 0, numParams = 0;
            List<String> commandParams;
            // Each part takes the next count values: with parts of 1 and 2 parameters and values
            // [a, b, c], the first part gets [a] and the second gets [b, c]. The value list must
            // hold at least the total count, and it can be null only if no part has parameters.
            foreach (SimpleCommand command in commands) {
                if (sb.Length > 0) {
                    sb.Append(SEPARATOR);
                }
                numParams = command.getParameters().Count;
                commandParams = new List<string>();
                for (int j = i; j < i + numParams; j++) {
                    commandParams.Add(parameters[j]);
                }
                sb.Append(command.compileText(device, commandParams));
                i += numParams;
            }
            return sb.ToString();
        }

        public override List<CommandParameter> getParameters() {
            List<CommandParameter> params_ = new List<CommandParameter>();
            foreach (SimpleCommand command in commands) {
                params_.AddRange(command.getParameters());
            }
            return params_;
        }
    }
}
