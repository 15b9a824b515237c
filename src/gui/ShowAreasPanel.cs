/*
 * Shows the selected communicator's device areas as a grid of buttons and offers the actions that
 * unit supports. init builds the menu and execute builds the grid, and both read State's
 * SelectedComunicator, so a unit must be selected before the panel is built. Each AreaButton
 * stands for one area that holds at least one device. Running a button stores its area in
 * State.SelectedArea and switches the main panel to the device list for that area. Every action
 * moves to another screen through GSMCRSMainForm.setMainPanel, and back returns to the panel given
 * by State.getComunicatorPanel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CRS290NET.gui
{
    /// <summary>
    /// Grid of the selected unit's areas that hold devices; Run opens the area's device list.
    /// </summary>
    public class ShowAreasPanel : ApplicationPanel
    {
        private MenuItem runItem;
        /// <summary>
        /// newItem, showBookmarksItem and creditItem stay null when init's check for them fails.
        /// </summary>
        private MenuItem newItem;
        private MenuItem showBookmarksItem;
        private MenuItem creditItem;

        /// <summary>
        /// Created in execute. The run handler and the grid properties all read it, so they can
        /// only work once execute has run.
        /// </summary>
        private CustomGridPanel gridPanel;

        /// <summary>
        /// unique is the exit flag: the only unit exits, otherwise back returns to the unit list.
        /// </summary>
        public ShowAreasPanel(bool unique) :
            base(CRS290NET.Properties.Resources.showAreasTitle, unique, Constants.NO_PARENT)
        {
            Dock = DockStyle.Fill;
        }

        #region implementation methods
        protected override void init()
        {
            Comunicator comunicator = State.getInstance().SelectedComunicator;

            runItem = new MenuItem();
            runItem.Text = CRS290NET.Properties.Resources.run;
            runItem.Click += new EventHandler(runItem_Click);
            // Run is always added first; the items after it depend on what the selected unit
            // supports.
            addMenuItem(runItem);

            // New device is offered only when the unit can take another device.
            if (comunicator.canAddDevice())
            {
                newItem = new MenuItem();
                newItem.Text = CRS290NET.Properties.Resources.newDevice;
                newItem.Click += new EventHandler(newItem_Click);
                addMenuItem(newItem);
            }

            // countBookmarkedDevices is 0 while bookmarks are disabled.
            if (comunicator.countBookmarkedDevices() > 0)
            {
                showBookmarksItem = new MenuItem();
                showBookmarksItem.Text = CRS290NET.Properties.Resources.showBookmarks;
                showBookmarksItem.Click += new EventHandler(showBookmarksItem_Click);
                addMenuItem(showBookmarksItem);
            }

            // AreasTest shows that setting the unit's CreditRequestPhoneNumber makes this item
            // appear.
            if (comunicator.isCreditConfigured())
            {
                creditItem = new MenuItem();
                creditItem.Text = CRS290NET.Properties.Resources.creditRequest;
                creditItem.Click += new EventHandler(creditItem_Click);
                addMenuItem(creditItem);
            }
        }

        protected override void execute()
        {
            Comunicator comunicator = State.getInstance().SelectedComunicator;

            // The grid size comes from constants, not from how many areas hold devices, so some
            // cells can stay empty.
            gridPanel = new CustomGridPanel(Constants.SHOW_AREAS_GRID_ROWS, Constants.SHOW_AREAS_GRID_COLS);
            gridPanel.BackColor = Constants.BACKGROUD_COLOR_FORM;

            // The order of Device.AREAS sets the order of the buttons; each value is both cast to
            // DeviceAreas and used as an index in AreaButton.
            foreach (int area in Device.AREAS)
            {
                int count = comunicator.countDevicesByArea((DeviceAreas)area);
                // The partialized SAI device is listed with the SAI devices.
                if (area == (int)DeviceAreas.SAI)
                {
                    // For example, a unit with no SAI devices and one partialized SAI device gets
                    // a count of 1, so the SAI button still appears.
                    count += comunicator.countDevicesByArea(DeviceAreas.SAI_PARTIALIZED);
                }
                // Areas without devices get no button, so a unit with no devices shows an empty
                // grid.
                if (count > 0)
                {
                    gridPanel.addControl(new AreaButton((DeviceAreas)area));
                }
            }

            Controls.Add(gridPanel);
        }

        public override short getId() { return Constants.SHOW_AREAS_FORM; }

        #endregion

        #region gestione comandi

        private void runItem_Click(object sender, EventArgs e)
        {
            // Every control in the grid is an AreaButton, so the cast holds; the null check covers
            // the case where no button has focus.
            AreaButton button = (AreaButton)gridPanel.getFocusedControl();

            if (button != null)
            {
                button.execute();
            }
        }

        private void newItem_Click(object sender, EventArgs e)
        {
            GSMCRSMainForm.setMainPanel(new EditDevicePanel(false));
        }

        private void showBookmarksItem_Click(object sender, EventArgs e)
        {
            // HasExitCommand passes this screen's exit setting on, so back on the bookmarks screen
            // behaves the same way.
            GSMCRSMainForm.setMainPanel(new ShowBookmarksPanel(HasExitCommand));
        }

        /// <summary>
        /// Sends the unit's credit request command of the SIM area.
        /// </summary>
        private void creditItem_Click(object sender, EventArgs e)
        {
            Comunicator comunicator = State.getInstance().SelectedComunicator;
            // The credit request command is looked up by name in the SIM area's command list for
            // the unit's type and language.
            List<Command> commands = CommandStorage.getCommands(comunicator.getType(), comunicator.Language, DeviceAreas.SIM);
            Command command = commands.Find(c => c.Name == Constants.CREDIT_REQUEST_COMMAND_NAME);
            // Utilities.composeSMS builds the message text from the unit and the command, and
            // sendSMS sends it for that same unit.
            String sms = Utilities.composeSMS(comunicator, command);
            Utilities.sendSMS(comunicator, sms);
        }

        protected override void back_Click(object sender, EventArgs e)
        {
            // Back always goes to the communicator panel from State, whatever screen opened this
            // one.
            GSMCRSMainForm.setMainPanel(State.getComunicatorPanel());
        }

        #endregion

        #region proprieta
        /// <summary>
        /// Grid navigation reads its column count, row count and previous focus targets from
        /// gridPanel.
        /// </summary>
        public override bool IsGridPanel { get { return true; } }

        public override int Colls { get { return gridPanel.Colls; } }

        public override int Rows { get { return gridPanel.Rows; } }

        public override Control PrevUpFocusedControl
        {
            get { return gridPanel.getPrevUpFocusedControl(); }
        }

        public override Control PrevDownFocusedControl
        {
            get { return gridPanel.getPrevDownFocusedControl(); }
        }

        #endregion

        /// <summary>
        /// Button of one area; running it selects the area and lists its devices.
        /// </summary>
        public class AreaButton : CustomImageButton
        {
            private DeviceAreas area;

            public AreaButton(DeviceAreas area)
                : base(Utilities.getTranslation(Constants.AREAS_DEVICE_CONSTANTS[(int)area]))
            {
                this.area = area;
                // The image id is INDEX_OF_APPLICATION_IMAGES plus the area's offset in
                // AREAS_IMAGES; the rollover image is shown for the pressed state.
                ImageWrapper iw = Utilities.getImageWrapper((short)(Constants.INDEX_OF_APPLICATION_IMAGES + Constants.AREAS_IMAGES[(int)area]));
                Image = iw.Image;
                ImageDown = iw.RolloverImage;
                BorderSize = Constants.BORDER_SIZE;
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                // The base key handling runs first, and Enter additionally runs the button.
                base.OnKeyDown(e);
                if (e.KeyCode == Keys.Enter)
                {
                    execute();
                }
            }

            public override void execute()
            {
                // The area must be stored before ShowDevicesPanel is built, because that screen
                // lists the devices of State.SelectedArea.
                State.getInstance().SelectedArea = area;
                GSMCRSMainForm.setMainPanel(new ShowDevicesPanel());
            }
        }
    }
}
