/*
 * Panel that asks for the values of the selected command's parameters and sends them by SMS. init
 * takes the command and device from the shared State and adds a send menu item, and execute builds
 * one label and text box per parameter. On send, validate checks hour and temperature fields; if
 * it passes, the texts go in parameter order to Utilities, which composes and sends the message,
 * and the panel then returns to the commands list. The soft input panel is turned off while the
 * panel is built, and the panel's height grows or shrinks when it is shown or hidden.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CRS290NET.gui.controller;
using CRS290NET.Properties;

namespace CRS290NET.gui {
    public class ComfortParameterPanel : ApplicationPanel {
        private Command selectedCommand;
        private Device selectedDevice;
        private Label[] parametersLabel;
        private TextBox[] parametersText;
        private MenuItem sendItem;
        private Int16 parentOfParent;

        public ComfortParameterPanel(Int16 parentOfParent)
            : base(false, Constants.SHOW_COMMANDS_FORM) {
                this.parentOfParent = parentOfParent;
                removeSetupItem();
        }

        #region Override Methods

        /// <summary>
        /// Copies the selection from State once here; execute and validate use these copies.
        /// </summary>
        protected override void init() {
            State state = State.getInstance();
            selectedCommand = state.SelectedCommand;
            selectedDevice = state.SelectedDevice;
            sendItem = new MenuItem();
            sendItem.Text = CRS290NET.Properties.Resources.send;
            sendItem.Click += new EventHandler(this.sendItem_Click);
            addMenuItem(sendItem);
        }

        protected override void execute() {
            BackColor = Constants.BACKGROUD_COLOR_FORM;
            Title = Utilities.getTranslation(selectedCommand.Name);

            Label deviceTextLabel = new Label();
            deviceTextLabel.Text = CRS290NET.Properties.Resources.device + Constants.SYMBOL_EDIT_LABEL;
            deviceTextLabel.TextAlign = ContentAlignment.TopLeft;
            deviceTextLabel.Dock = DockStyle.Top;
            deviceTextLabel.Font = Constants.LABEL_FONT;
            deviceTextLabel.ForeColor = Constants.EDIT_LABEL_COLOR_FORM;

            Label deviceLabel = new Label();
            deviceLabel.Text = selectedDevice.Name;
            deviceLabel.TextAlign = ContentAlignment.TopLeft;
            deviceLabel.Dock = DockStyle.Top;
            deviceLabel.Font = Constants.LABEL_FONT;
            deviceLabel.ForeColor = Constants.EDIT_LABEL_COLOR_FORM;

            // Top-docked controls added later sit higher. So the loop runs backwards and adds each
            // text box before its label, and the device labels go in last. The result, top down,
            // is the device caption, the device name, then label and box for parameter 0, 1 and so
            // on.
            List<CommandParameter> parameters = selectedCommand.getParameters();
            Int32 size = parameters.Count;
            this.parametersLabel = new Label[size];
            this.parametersText = new TextBox[size];
            // The height starts at zero and becomes the sum of its children's heights, so the
            // panel is exactly tall enough for them.
            this.Height = 0;
            for (Int32 i = size - 1; i > -1; i--) {
                CommandParameter parameter = parameters[i];
                parametersLabel[i] = getParameterLabel(parameter);
                parametersText[i] = getParameterTextBox();
                // Tab order follows parameter order, which is also the on-screen top-down order.
                parametersText[i].TabIndex = i;
                Controls.Add(parametersText[i]);
                Controls.Add(parametersLabel[i]);
                Height = Height + parametersText[i].Height + parametersLabel[i].Height;
            }
            Controls.Add(deviceLabel);
            Controls.Add(deviceTextLabel);
            Height = Height = Height + deviceLabel.Height + deviceTextLabel.Height;
            // The input panel may be absent. When present it is disabled, and the handler below is
            // attached to keep the height in step with it.
            if (GSMCRSMainForm.Ip != null) {
                GSMCRSMainForm.Ip.Enabled = false;
                GSMCRSMainForm.Ip.EnabledChanged += new EventHandler(ipEnabledChanged);
            }
        }

        /// <summary>
        /// The height of the shown input panel is stored when it appears, and the same stored
        /// amount is removed when it hides, so the two changes cancel. Suspending layout applies
        /// the change in one pass.
        /// </summary>
        public void ipEnabledChanged(object sender, EventArgs e) {
            SuspendLayout();
            if (GSMCRSMainForm.Ip.Enabled) {
                GSMCRSMainForm.IpHeight = GSMCRSMainForm.Ip.Bounds.Height;
                Height += GSMCRSMainForm.IpHeight;
            }
            else {
                Height -= GSMCRSMainForm.IpHeight;
            }
            ResumeLayout();
        }

        protected override void OnParentChanged(EventArgs e) {
            base.OnParentChanged(e);
            // Registers the same height handler through the base panel whenever the parent
            // changes.
            listenToInputPanelWhileShown(new EventHandler(ipEnabledChanged));
        }

        public override Int16 getId() {
            return Constants.COMFORT_PARAMETER_FORM;
        }
        #endregion

        #region Event methods

        public override bool IsGridPanel {
            get {
                return false;
            }
        }

        /// <summary>
        /// Goes back to the commands list, passing on the id this panel received.
        /// </summary>
        protected override void back_Click(object sender, EventArgs e) {
            GSMCRSMainForm.setMainPanel(new ShowCommandsPanel(parentOfParent));
        }

        public void sendItem_Click(object sender, EventArgs e) {
            if (validate()) {
                Int32 size = parametersText.Length;
                List<String> parameters = new List<String>();
                // Values are gathered in text-box order, which matches the order of getParameters
                // that composeSMS will read.
                for (Int32 i = 0; i < size; i++) {
                    parameters.Add(parametersText[i].Text);
                }

                State state = State.getInstance();
                String smsContent = Utilities.composeSMS(state.SelectedComunicator, state.SelectedCommand, state.SelectedDevice, parameters);
                Utilities.sendSMS(state.SelectedComunicator, smsContent);
                GSMCRSMainForm.setMainPanel(new ShowCommandsPanel(parentOfParent));
            }
        }
        #endregion

        #region private methods

        private Label getParameterLabel(CommandParameter cp) {
            Label label = new Label();
            String text = Utilities.getTranslation(cp.Text);
            label.Text = text + Constants.SYMBOL_EDIT_LABEL;
            label.TextAlign = ContentAlignment.TopLeft;
            label.Dock = DockStyle.Top;
            label.Font = Constants.LABEL_FONT;
            label.ForeColor = Constants.EDIT_LABEL_COLOR_FORM;
            return label;
        }

        private TextBox getParameterTextBox() {
            TextBox tb = new TextBox();
            tb.Dock = DockStyle.Top;
            tb.AcceptsTab = false;
            tb.AcceptsReturn = false;
            tb.Enabled = true;
            tb.TextAlign = HorizontalAlignment.Left;
            tb.BackColor = Constants.FIELD_BACKGROUND_FOCUSED;
            tb.Font = Constants.TEXT_FONT;
            tb.ForeColor = Color.Black;
            return tb;
        }

        /// <summary>
        /// Type 2 fields are checked as hours and type 1 fields as temperatures; other types are
        /// not checked. The result is true only if at least one field is of type 1 or 2 and none of
        /// them throws.
        /// </summary>
        private Boolean validate() {
            Boolean validate = false;
            Int32 length = this.parametersText.Length;
            try {
                for (Int32 i = 0; i < length; i++) {
                    CommandParameter cp = this.selectedCommand.getParameters()[i];
                    Int16 type = cp.Type;
                    if (type == 2) {
                        String hteName = this.parametersText[i].Text;
                        ValidatorInputData.validateHours(hteName);
                        validate = true;
                    } else if (type == 1) {
                        String temperature = this.parametersText[i].Text;
                        ValidatorInputData.validateTemperature(temperature);
                        validate = true;
                    }
                }
            } catch (ValidatorException e) {
                MessageDialog.showError(CRS290NET.Properties.Resources.parameterError, e.Message);
                validate = false;
            }
            return validate;
        }

    }
    #endregion
}
