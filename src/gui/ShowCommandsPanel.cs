/*
 * Shows the commands of the device selected in the shared State as a grid of image buttons and
 * sends the chosen one by SMS. execute reads the selected comunicator and device from the State
 * singleton, loads their commands from CommandStorage, sizes a CustomGridPanel from the count and
 * fills it with CommandButtons. The Send menu item and the Enter key both end in
 * CommandButton.execute. That method records the command in State, then asks for the comunicator
 * password for SAI devices, opens a parameter panel for commands with parameters, or composes and
 * sends the SMS at once. The parent id passed in decides where Back returns and is handed on to
 * the parameter panel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace CRS290NET.gui
{
    /// <summary>
    /// Panel for COMMAND - Show commands menu.
    /// </summary>
    public class ShowCommandsPanel : ApplicationPanel
    {

        /// <summary>
        /// Send menu item
        /// </summary>
        private MenuItem sendItem;

        /// <summary>
        /// Number of rows
        /// </summary>
        private int rows;

        /// <summary>
        /// Number of colls
        /// </summary>
        private int colls;

        /// <summary>
        /// CustomGridPanel instance that holds the buttons
        /// </summary>
        private CustomGridPanel gridPanel;

        /// <summary>
        /// ShowCommandsPanel constructor
        /// </summary>
        /// <param name="parentId">Parent panel id</param>
        public ShowCommandsPanel(short parentId) : base (false, parentId) {
            // Only the Setup item is removed; the Send item is added later in init.
            removeSetupItem();
        }

        /// <summary>
        /// Initialize panel items.
        /// </summary>
        protected override void init() {

            sendItem = new MenuItem();
            sendItem.Text = CRS290NET.Properties.Resources.send;
            sendItem.Click += new EventHandler(sendItem_Click);

            addMenuItem(sendItem);
        }

        /// <summary>
        /// Execute panel. Create and add command buttons.
        /// </summary>
        protected override void execute() {

            // State must already hold a selected comunicator and device, since both are used here
            // without checks.
            State state = State.getInstance();
            Comunicator comunicator = state.SelectedComunicator;
            Device device = state.SelectedDevice;
            Title = device.Name;

            // Commands are looked up by the comunicator's type and language and by the device's
            // area.
            List<Command> commandList = CommandStorage.getCommands(comunicator.getType(), comunicator.Language, device.Area);

            int listSize = commandList.Count;

            // Grid shape: up to SHOW_COMMAND_GRID_COLS commands fit in one row whose column count
            // equals the list size, because the modulo leaves a value below COLS+1 unchanged. More
            // than ROWS*COLS commands get one extra row, and anything in between uses ROWS by
            // COLS. With COLS 3 and ROWS 4, for example, 2 commands give 1x2, 10 give 4x3 and 13
            // give 5x3. An empty list gives one row of zero columns.
            if ((listSize / (Constants.SHOW_COMMAND_GRID_COLS + 1)) == 0) {
                rows = 1;
                colls = listSize % (Constants.SHOW_COMMAND_GRID_COLS + 1);
            }
            else if (listSize > (Constants.SHOW_COMMAND_GRID_ROWS *
                  (Constants.SHOW_COMMAND_GRID_COLS))) {
                rows = Constants.SHOW_COMMAND_GRID_ROWS + 1;
                colls = Constants.SHOW_COMMAND_GRID_COLS;
            }
            else {
                rows = Constants.SHOW_COMMAND_GRID_ROWS;
                colls = Constants.SHOW_COMMAND_GRID_COLS;
            }
            gridPanel = new CustomGridPanel(rows, colls);
            gridPanel.BackColor = Constants.BACKGROUD_COLOR_FORM;
            gridPanel.VerticalScrollEnable = true;
            int i = 0;

            foreach (Command command in commandList) {

                // Each button carries this panel's parent id so it can hand it on to the parameter
                // panel it may open.
                CommandButton comfortButton = new CommandButton(command, this.ParentId);

                // Tab order follows the order in which CommandStorage returned the commands.
                comfortButton.TabIndex = i;

                i++;

                // Buttons are docked to the top only when there are more commands than fit in one
                // row; a single row keeps the buttons' own sizing.
                if (listSize > Constants.SHOW_COMMAND_GRID_COLS) {
                    comfortButton.Dock = DockStyle.Top;
                }

                gridPanel.addControl(comfortButton);

            }

            // If the with stretch property hasn't set 100% width previously
            // then do it now
            if (this.Height < gridPanel.Height) {
                this.Dock = DockStyle.Top;
                this.Height = gridPanel.Height;
            }
            else {
                // Otherwise the panel fills the remaining space of its container.
                this.Dock = DockStyle.Fill;
            }

            this.Controls.Add(gridPanel);
        }

        /// <summary>
        /// Returns <code>SHOW_COMMANDS_FORM</code>
        /// </summary>
        /// <returns><code>SHOW_COMMANDS_FORM</code></returns>
        public override short getId() {
            return Constants.SHOW_COMMANDS_FORM;
        }

        /// <summary>
        /// Back button callback method
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">EventArgs</param>
        protected override void back_Click(object sender, EventArgs e) {

            // Back returns to the bookmarks list when this panel was opened from it, and to the
            // device list otherwise. The bookmarks panel is flagged unique when exactly one
            // comunicator is stored.
            if (ParentId == Constants.SHOW_BOOKMARKED_FORM) {
                bool unique = false;
                int size = State.getInstance().countComunicators();
                unique = (size == 1);
                GSMCRSMainForm.setMainPanel(new ShowBookmarksPanel(unique));
            }
            else {
                GSMCRSMainForm.setMainPanel(new ShowDevicesPanel());
            }
        }


        /// <summary>
        /// Send item menu callback. Run device command.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        public void sendItem_Click(object sender, EventArgs e) {

            // Send acts on whichever grid button has focus and does nothing when none does. The
            // cast holds because execute adds only CommandButtons to the grid.
            Control control = gridPanel.getFocusedControl();
            if (control != null) {
                CommandButton button = (CommandButton)control;
                button.execute();
            }
        }

        /// <summary>
        /// This panel is of kind CustomGridPanel. Return <code>true</code>.
        /// </summary>
        public override bool IsGridPanel
        {
            get { return true; }
        }

        /// <summary>
        /// Number of colls property
        /// </summary>
        public override int Colls
        {
            // Rows and Colls report the shape computed in execute; setting them changes only the
            // stored values, not the grid already built.
            get
            {
                return colls;
            }
            set
            {
                colls = value;
            }
        }

        /// <summary>
        /// Number of rows property
        /// </summary>
        public override int Rows
        {
            get
            {
                return rows;
            }
            set
            {
                rows = value;
            }
        }

        /// <summary>
        /// Previous up focused controled
        /// </summary>
        public override Control PrevUpFocusedControl {
            // Up and down focus history is kept by the grid panel; this panel only forwards it.
            get { return gridPanel.getPrevUpFocusedControl(); }
        }

        /// <summary>
        /// Previous down focused controled
        /// </summary>
        public override Control PrevDownFocusedControl
        {
            get { return gridPanel.getPrevDownFocusedControl(); }

        }

        /// <summary>
        /// Command button subclass
        /// </summary>
        public class CommandButton : CustomImageButton
        {

            /// <summary>
            /// Command object
            /// </summary>
            private Command command;

            /// <summary>
            /// Clicked panel id
            /// </summary>
            private short parentId;

            /// <summary>
            /// CommandButton constructor
            /// </summary>
            /// <param name="command">Command object</param>
            public CommandButton(Command command, short parentId)
                : base(Utilities.getTranslation(command.Name))
            {
                this.command = command;
                this.parentId = parentId;

                // The pressed image is the wrapper's rollover image, which ImageWrapper converts
                // to greyscale against the form background colour when it is assigned.
                ImageWrapper iw = this.command.Iw;
                this.Image = iw.Image;
                this.ImageDown = iw.RolloverImage;
                this.BorderSize = Constants.BORDER_SIZE;

            }

            /// <summary>
            /// Key down callback method. Triggered when user hits arrow keys or enter key. 
            /// </summary>
            /// <param name="e">KeyEventArgs</param>
            protected override void OnKeyDown(KeyEventArgs e)
            {
                // Enter runs the command just like the Send menu item.
                base.OnKeyDown(e);
                if (e.KeyCode == Keys.Enter)
                {
                    execute();
                }
            }

            /// <summary>
            /// Records the command in State before branching, since SMS composition below reads it
            /// back from State.SelectedCommand.
            /// </summary>
            public override void execute()
            {
                State state = State.getInstance();

                state.SelectedCommand = command;

                Device device = state.SelectedDevice;



                // SAI devices always go through the password dialog, even when the command has
                // parameters. Cancelling the dialog sends nothing.
                if (device.isSAI())
                {
                    CommandPasswordForm passForm = new CommandPasswordForm(state.SelectedComunicator, true);
                    DialogResult result = passForm.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        String pass = passForm.passwordText.Text;

                        // A null or non-matching entry counts as a failed try, while a correct one
                        // clears the try counter before the SMS is built and sent.
                        if (pass != null && state.SelectedComunicator.Password.Equals(pass))
                        {

                            state.SelectedComunicator.resetPasswordTries();
                            // Build sms
                            String sms = Utilities.composeSMS(
                                state.SelectedComunicator,
                                state.SelectedCommand, state.SelectedDevice);

                            // Send sms
                            Utilities.sendSMS(state.SelectedComunicator, sms);

                        }
                        else
                        {
                            
                            // addWrongPasswordTrial either returns, and the incorrect-password
                            // message is shown, or throws WrongPasswordException, in which case
                            // State is stored and the wrongPasswordError message is shown instead.
                            try
                            {
                                state.SelectedComunicator.addWrongPasswordTrial();
                                String title = CRS290NET.Properties.Resources.wrongPasswordTrialTitle;
                                String text = CRS290NET.Properties.Resources.passwordIncorrectError;
                                MessageDialog.showError(title, text);

                            }
                            catch (CRS290NET.gui.controller.WrongPasswordException)
                            {
                                state.store();
                                String title = CRS290NET.Properties.Resources.wrongPasswordTrialTitle;
                                String text = CRS290NET.Properties.Resources.wrongPasswordError;
                                MessageDialog.showError(title, text);

                            }
                        }

                    }
                    // The dialog is disposed after both OK and cancel, once its text has been
                    // read.
                    passForm.Dispose();

                }
                else
                {
                    // Commands with parameters open ComfortParameterPanel with the parent id,
                    // while commands without parameters are sent immediately.
                    if (command.getParameters().Count > 0)
                    {

                        GSMCRSMainForm.setMainPanel(new ComfortParameterPanel(parentId));
                    }
                    else
                    {

                        // Build sms
                        String sms = Utilities.composeSMS(state.SelectedComunicator,
                            state.SelectedCommand, state.SelectedDevice);
                        // Send sms
                        Utilities.sendSMS(state.SelectedComunicator, sms);
                    }

                }
            }

            /// <summary>
            /// Get the associated command
            /// </summary>
            /// <returns>The associated Command object</returns>
            public Command getCommand()
            {
                return command;
            }
        }

    }

}
