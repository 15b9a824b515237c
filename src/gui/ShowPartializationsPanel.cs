/*
 * Shows the commands for the selected device as a grid of buttons above a panel of the device's
 * partializations. Sending runs the focused command button. It requires at least one
 * partialization to be checked and the communicator password to be entered. The checked partition
 * numbers are then sent as the single SMS parameter, and the state is saved. Back returns to
 * bookmarks or to the device list, depending on which form opened this panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CRS290NET.Properties;

namespace CRS290NET.gui {
    public class ShowPartializationsPanel : ApplicationPanel {
        private CustomGridPanel gridPanel;
        private int colls;
        private Int32 rows;
        private MenuItem sendItem;
        private PartializationPanel parPanel;
        public ShowPartializationsPanel(Int16 parentId)
            : base(false, parentId) {
            removeSetupItem();
        }

        #region Override methods

        protected override void init() {
            sendItem = new MenuItem();
            sendItem.Text = CRS290NET.Properties.Resources.send;
            sendItem.Click += new EventHandler(this.sendItem_Click);
            addMenuItem(sendItem);
        }

        /// <summary>
        /// Commands are fetched by the communicator's type and language and the device's area.
        /// </summary>
        protected override void execute() {
            State state = State.getInstance();
            Comunicator comunicator = state.SelectedComunicator;
            Device device = state.SelectedDevice;
            Title = device.Name;
            List<Command> commands = CommandStorage.getCommands(comunicator.getType(), comunicator.Language, device.Area);
            Int32 num = commands.Count;
            // With no more commands than the column count, the grid is one row of exactly that
            // many columns. Otherwise it uses the full column count and the standard row count,
            // plus one more row when the commands exceed rows times columns.
            if (num / (Constants.SHOW_COMMAND_GRID_COLS + 1) == 0) {
                rows = 1;
                colls = num % (Constants.SHOW_COMMAND_GRID_COLS + 1);
            }
            else {
                if (num > Constants.SHOW_COMMAND_GRID_ROWS * Constants.SHOW_COMMAND_GRID_COLS)
                    rows = Constants.SHOW_COMMAND_GRID_ROWS + 1;
                else
                    rows = Constants.SHOW_COMMAND_GRID_ROWS;

                colls = Constants.SHOW_COMMAND_GRID_COLS;
            }

            gridPanel = new CustomGridPanel(rows, colls);
            gridPanel.BackColor = Constants.BACKGROUD_COLOR_FORM;
            gridPanel.VerticalScrollEnable = true;

            CommandButton cb;
            Int32 cont = 0;
            foreach (Command command in commands) {
                cb = new CommandButton(command, this.ParentId);
                cb.TabIndex = cont++;
                // Buttons are docked to the top only when they fill more than one row.
                if (num > Constants.SHOW_COMMAND_GRID_COLS)
                    cb.Dock = DockStyle.Top;
                gridPanel.addControl(cb);

            }

            //Dock hack.
            if (Height < gridPanel.Height) {
                // When the grid is taller than the panel, the panel docks to the top at the grid's
                // height so it can scroll; otherwise it fills the space.
                this.Dock = DockStyle.Top;
                Height = gridPanel.Height;
            }
            else {
                this.Dock = DockStyle.Fill;

            }

            Controls.Add(gridPanel);

            // The partialization panel is added after the grid and gets focus, so the user starts
            // by choosing partitions.
            parPanel = new PartializationPanel(device.Partializations, false);
            Controls.Add(parPanel);
            parPanel.Focus();
        }

        public override Int16 getId() {
            return Constants.SHOW_PARTIALIZATIONS_FORM;
        }

        protected override void back_Click(object sender, EventArgs e) {
            // Coming from bookmarks, the bookmarks panel is rebuilt with a flag that is true only
            // when exactly one communicator is stored. Every other caller goes to the device list.
            if (ParentId == Constants.SHOW_BOOKMARKED_FORM) {
                Boolean isSingleComunicator = false;
                Int32 numComunicator = State.getInstance().countComunicators();
                isSingleComunicator = (numComunicator == 1);
                GSMCRSMainForm.setMainPanel(new ShowBookmarksPanel(isSingleComunicator));

            } else {
                GSMCRSMainForm.setMainPanel(new ShowDevicesPanel());
            }
        }

        public void sendItem_Click(object sender, EventArgs e) {
            // Does nothing when no grid control has focus.
            Control candidate = gridPanel.getFocusedControl();
            if (candidate != null) {
                CommandButton cb = (CommandButton)candidate;
                cb.execute();
            }
        }

        #endregion

        #region Custom classes

        /// <summary>
        /// Grid button labeled with the command's translated name. Enter and the send item both run
        /// its execute.
        /// </summary>
        public class CommandButton : CustomImageButton {
            private Command command;
            private Int16 parentId;

            

            public CommandButton(Command command, Int16 parentId) : base(Utilities.getTranslation(command.Name)) {
                this.command = command;
                this.parentId = parentId;
                // Reading Iw loads the command's image on first use.
                ImageWrapper iw = this.command.Iw;

                Image = iw.Image;
                ImageDown = iw.RolloverImage;
                BorderSize = Constants.BORDER_SIZE;
            }

            override protected void OnKeyDown(KeyEventArgs e) {
                base.OnKeyDown(e);
                if (e.KeyCode == Keys.Enter) {
                    this.execute();
                }
            }
            
            /// <summary>
            /// Records the command as selected before any check, so composeSMS reads it from State.
            /// </summary>
            public override void execute() {
                State state = State.getInstance();
                state.SelectedCommand = command;
                Device device = state.SelectedDevice;
                // Without at least one checked partialization, only an error is shown and no
                // password is asked.
                Boolean atLeastOneCheck = device.Partializations.Any(p => p.IsChecked);
                if (atLeastOneCheck) {
                    CommandPasswordForm passF = new CommandPasswordForm(state.SelectedComunicator, true);
                    DialogResult dr = passF.ShowDialog();
                    if (dr == DialogResult.OK) {
                        String passwordText = passF.passwordText.Text;
                        // The typed text must equal the communicator password exactly. A match
                        // resets the wrong-password counter.
                        if (passwordText != null && state.SelectedComunicator.Password.Equals(passwordText)) {
                            state.SelectedComunicator.resetPasswordTries();
                            String partializations = "";
                            // Checked entries add their one-based positions as text, so checking
                            // the first and third gives "13".
                            for (int i = 0; i < device.Partializations.Length; i++) {
                                partializations += device.Partializations[i].IsChecked ? Convert.ToString(i + 1) : "";
                            }
                            String smsContent = Utilities.composeSMS(state.SelectedComunicator, state.SelectedCommand, state.SelectedDevice, new List<String>() { partializations });
                            Utilities.sendSMS(state.SelectedComunicator, smsContent);

                            // Saves the state after the message is sent.
                            state.save();
                        } else {
                            try {
                                // Each mismatch counts a wrong try. When the counter throws
                                // WrongPasswordException, the state is stored and a different
                                // error is shown.
                                state.SelectedComunicator.addWrongPasswordTrial();
                                MessageDialog.showError(CRS290NET.Properties.Resources.wrongPasswordTrialTitle, CRS290NET.Properties.Resources.passwordIncorrectError);
                            } catch (CRS290NET.gui.controller.WrongPasswordException) {
                                state.store();
                                MessageDialog.showError(CRS290NET.Properties.Resources.wrongPasswordTrialTitle, CRS290NET.Properties.Resources.wrongPasswordError);

                            }
                        }
                    }
                    // The password form is disposed whatever the dialog result.
                    passF.Dispose();
                } else {
                    MessageDialog.showError(CRS290NET.Properties.Resources.atLastOneCheckedTitle, CRS290NET.Properties.Resources.atLastOneCheckedTitle);
                }
            }

            public Command getCommand() {
                return command;
            }
        }

        #endregion

        #region Properties

        public override bool IsGridPanel {
            get {
                return true;
            }
        }

        public override int Colls {
            get {
                return colls;
            }
            set {
                this.colls = value;
            }
        }

        public override int Rows {
            get {
                return rows;
            }
            set {
                this.rows = value;
            }
        }
        #endregion
    }

}
