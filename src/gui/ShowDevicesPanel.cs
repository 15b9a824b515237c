using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace CRS290NET.gui
{
    /// <summary>
    /// Panel for DEVICE - Show devices menu.
    /// </summary>
    public class ShowDevicesPanel : ApplicationPanel
    {

        /// <summary>
        /// New device menu
        /// </summary>
        private MenuItem newItem;

        /// <summary>
        /// Delete device menu
        /// </summary>
        private MenuItem deleteItem;

        /// <summary>
        /// Run device conmmand menu
        /// </summary>
        private MenuItem runItem;

        /// <summary>
        /// Add to bookmark menu
        /// </summary>
        private MenuItem addBookmarkItem;

        /// <summary>
        /// Edit item menu
        /// </summary>
        private MenuItem editItem;

        /// <summary>
        /// Temporal comunicator
        /// </summary>
        private Comunicator tmpComunicator;

        /// <summary>
        /// Temporal device area
        /// </summary>
        private DeviceAreas tmpArea;

        /// <summary>
        /// ShowDevicesPanel constructor
        /// </summary>
        public ShowDevicesPanel() : base(false, Constants.NO_PARENT) {

        }

        /// <summary>
        /// Initialize panel temporal parameters.
        /// </summary>
        protected override void init() {
            State state = State.getInstance();
            // The communicator and area are copied at init so the panel keeps working on them
            // while State changes.
            tmpComunicator = state.SelectedComunicator;
            tmpArea = state.SelectedArea;
            // The area enum value is used as an index into AREAS_DEVICE_CONSTANTS, so that array
            // must follow the enum order.
            string areaLabel = Constants.AREAS_DEVICE_CONSTANTS[(int)tmpArea];
            this.Title = Utilities.getTranslation(areaLabel);
        }

        /// <summary>
        /// Execute panel. Creates device buttons for current area.
        /// </summary>
        protected override void execute() {

            List<Device> list = tmpComunicator.getDevicesByArea(tmpArea);

            // Look for partialized SAI
            if (tmpArea == DeviceAreas.SAI) {
                // Partialized security devices are listed together with the plain security
                // devices.
                List<Device> partialized = tmpComunicator.getDevicesByArea(DeviceAreas.SAI_PARTIALIZED);
                if (partialized.Count > 0) {
                    list.AddRange(partialized);
                }
            }

            int c = list.Count;
            this.Height = 0;
            int maxHeight = 0;

            // The buttons are built backwards so that, as top-docked controls, they show in list
            // order.
            for (int i = c - 1; i > -1; i--) {
                DeviceButton btn = new DeviceButton(list[i], this);
                btn.TabIndex = i;
                if (maxHeight < btn.getHeight()) {
                    maxHeight = btn.getHeight();
                }
                Controls.Add(btn);
            }

            // The height assumes every row is as tall as the tallest button.
            this.Height = maxHeight * c;

            // Activate menus
            if (c != 0) {
                deleteItem = new MenuItem();
                editItem = new MenuItem();
                runItem = new MenuItem();

                if (tmpArea == DeviceAreas.SCENARI) {
                    runItem.Text = CRS290NET.Properties.Resources.activeCommand;
                    deleteItem.Text = CRS290NET.Properties.Resources.deleteScenario;
                    editItem.Text = CRS290NET.Properties.Resources.editScenario;
                }
                else {
                    runItem.Text = CRS290NET.Properties.Resources.run;
                    deleteItem.Text = CRS290NET.Properties.Resources.deleteDevice;
                    editItem.Text = CRS290NET.Properties.Resources.editDevice;
                }

                deleteItem.Click += new EventHandler(deleteItem_Click);
                editItem.Click += new EventHandler(editItem_Click);
                runItem.Click += new EventHandler(runItem_Click);

                // New is only offered when the communicator still allows another device in this
                // area.
                bool canAdd = tmpComunicator.canAddDevice(tmpArea);
                if (canAdd) {
                    newItem = new MenuItem();
                    newItem.Text = CRS290NET.Properties.Resources.newDevice;
                    addMenuItem(newItem);
                    newItem.Click += new EventHandler(newItem_Click);
                }

                //  Add this menu item only if the comunicator
                //  uses the bookmarks functionality
                if (tmpComunicator.BookmarksEnabled)
                {
                    // The bookmark item is only created here; changeMenu adds it when the focused
                    // device is not yet bookmarked.
                    addBookmarkItem = new MenuItem();
                    addBookmarkItem.Text = CRS290NET.Properties.Resources.addBookmark;
                    addBookmarkItem.Click += new EventHandler(addBookmarkItem_Click);
                }
            }
        }

        /// <summary>
        /// New device item menu callback. Show EditDevicePanel panel.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void newItem_Click(object sender, EventArgs e) {
            GSMCRSMainForm.setMainPanel(new EditDevicePanel(false));
        }

        /// <summary>
        /// Remove and add menus according to bookmark status
        /// </summary>
        /// <param name="bookmarked"></param>
        public void changeMenu(bool bookmarked) {

            // Help and Setup are removed and added again at the end so they always stay last in
            // the menu.
            removeHelpItem();
            removeSetupItem();

            // Remove menu items
            if (addBookmarkItem != null) {
                removeMenuItem(addBookmarkItem);
            }
            // All items are removed and added again in a fixed order so that each focus change
            // rebuilds the same layout.
            removeMenuItem(deleteItem);
            removeMenuItem(editItem);
            if (newItem != null) {
                removeMenuItem(newItem);
            }
            removeMenuItem(runItem);

            addMenuItem(runItem);
            if (newItem != null) {
                addMenuItem(newItem);
            }
            addMenuItem(editItem);
            addMenuItem(deleteItem);
            if (addBookmarkItem != null) {
                // Callers pass true when the device is not bookmarked, so the item only shows for
                // devices that can still be added.
                if (bookmarked) {
                    addMenuItem(addBookmarkItem);
                }
            }

            addSetupItem();
            addHelpItem();

        }

        /// <summary>
        /// Run device item menu callback. Run device associated command.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void runItem_Click(object sender, EventArgs e) {

            Control control = getButtonInFocus();

            if (control != null) {
                // The cast assumes every child control is a DeviceButton.
                DeviceButton buttonInFocus = (DeviceButton)control;
                buttonInFocus.execute();
            }
        }

        /// <summary>
        /// Edit device item menu callback. Show EditDevicePanel.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void editItem_Click(object sender, EventArgs e) {

            Control control = getButtonInFocus();

            if (control != null) {

                DeviceButton buttonInFocus = (DeviceButton)control;

                // Edit the device of the next control if area is partialized SAI
                if (buttonInFocus.getDevice().Area == DeviceAreas.SAI_PARTIALIZED) {
                    for (int i = 0; i < this.Controls.Count; i++) {
                        if (this.Controls[i].Focused) {
                            // If the focused control is the last one, no security device is left
                            // to edit with it.
                            if (i + 1 == this.Controls.Count)
                                return;
                            buttonInFocus = (DeviceButton)this.Controls[i + 1];
                        }
                    }
                }
                State state = State.getInstance();
                state.SelectedDevice = buttonInFocus.getDevice();

                GSMCRSMainForm.setMainPanel(new EditDevicePanel());
            }
        }

        /// <summary>
        /// Delete device item menu callback. Show delete confirmation dialog.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void deleteItem_Click(object sender, EventArgs e) {

            Control control = getButtonInFocus();

            if (control != null) {

                DeviceButton buttonInFocus = (DeviceButton)control;

                String title = CRS290NET.Properties.Resources.deleteDevTitle;
                String text = CRS290NET.Properties.Resources.deleteDevText;
                if (MessageDialog.showConfirmation(title, text)) {

                    Device buttonInFocusDevice = buttonInFocus.getDevice();

                    tmpComunicator.removeDevice(buttonInFocusDevice);
                    State state = State.getInstance();

                    // State is persisted right after the removal so the deletion is kept.
                    state.delete();

                    // When the area is now empty the area selection is cleared and the user goes
                    // back up, rather than to an empty list.
                    if (tmpComunicator.countDevicesByArea(tmpArea) > 0) {
                        GSMCRSMainForm.setMainPanel(new ShowDevicesPanel());
                    }
                    else {
                        state.SelectedArea = DeviceAreas.NO_AREA;
                        GSMCRSMainForm.setMainPanel(State.getDevicePanel());
                    }
                }
            }
        }

        /// <summary>
        /// Add to bookmark item menu callback. Add device to bookmarks.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void addBookmarkItem_Click(object sender, EventArgs e) {

            Control control = getButtonInFocus();

            if (control != null) {

                DeviceButton buttonInFocus = (DeviceButton)control;
                Device device = buttonInFocus.getDevice();

                // Devices already bookmarked are ignored; bookmarks are not removed here.
                if (!device.Bookmarked) {

                    String title = CRS290NET.Properties.Resources.addDevBookmarkTitle;
                    String text = CRS290NET.Properties.Resources.addDevBookmarkText;
                    if (MessageDialog.showConfirmation(title, text)) {
                        device.Bookmarked = true;
                        State.getInstance().store();
                    }

                }
            }
        }

        /// <summary>
        /// Get this panel id
        /// </summary>
        /// <returns>This panel id</returns>
        public override short getId() {
            return Constants.SHOW_DEVICES_FORM;
        }

        /// <summary>
        /// Back button callback method
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">EventArgs</param>
        protected override void back_Click(object sender, EventArgs e) {
            int countComunicators = State.getInstance().countComunicators();
            // The flag is true when there is at most one communicator.
            GSMCRSMainForm.setMainPanel(new ShowAreasPanel(countComunicators <= 1));
        }

        /// <summary>
        /// This panel is not of kind CustomGridPanel. Return <code>false</code>.
        /// </summary>
        public override bool IsGridPanel {
            get { return false; }
        }

        /// <summary>
        /// Get the button in focus. Do this by checking each control id.
        /// </summary>
        /// <returns>The control in focus (Control)</returns>
        private Control getButtonInFocus() {
            Control control = null;

            for (int i = 0; i < Controls.Count; i++) {
                if (Controls[i].Focused) {
                    control = Controls[i];
                }
            }
            return control;
        }

        /// <summary>
        /// Device button subclass. To control setup items displaying.
        /// </summary>
        public class DeviceButton : CustomImageButton {

            /// <summary>
            /// The device
            /// </summary>
            private Device device;

            /// <summary>
            /// Padding between image and border
            /// </summary>
            int padding;

            /// <summary>
            /// The parent panel
            /// </summary>
            private ShowDevicesPanel panel;

            /// <summary>
            /// DeviceButton constructor
            /// </summary>
            /// <param name="device">The device associated with this button</param>
            /// <param name="panel">Parent panel</param>
            public DeviceButton(Device device, ShowDevicesPanel panel)
                : base(device.Name) {
                this.device = device;
                this.panel = panel;

                ImageWrapper iw = this.device.Iw;
                this.Image = iw.Image;


                this.Dock = DockStyle.Top;
                this.LabelPosition = CustomImageButton.LabelPositionType.RIGHT;
                padding = (int)(this.Width * 0.05);
                setPadding(padding, padding, padding, padding);
            }


            /// <summary>
            /// Got focus callback. Change the menu selection according to the device's bookmark property.
            /// </summary>
            /// <param name="e">EventArgs</param>
            protected override void OnGotFocus(EventArgs e) {
                base.OnGotFocus(e);
                // The negation means the Add Bookmark item shows only for devices that are not yet
                // bookmarked.
                panel.changeMenu(!device.Bookmarked);
            }

            /// <summary>
            /// Key down callback method. Triggered when user hits an arrow key or enter. 
            /// </summary>
            /// <param name="e">KeyEventArgs</param>
            protected override void OnKeyDown(KeyEventArgs e) {
                base.OnKeyDown(e);
                if (e.KeyCode == Keys.Enter) {
                    execute();
                }
            }

            /// <summary>
            /// Execute device associated command
            /// </summary>
            public override void execute() {
                execute(device, panel.getId());
            }

            /// <summary>
            /// Runs a device from the panel with id parentId, which the opened panel returns to.
            /// </summary>
            public static void execute(Device device, short parentId) {
                State state = State.getInstance();
                Comunicator comunicator = state.SelectedComunicator;
                // Scenarios
                if (device.isSCENARI()) {
                    // A scenario sends only the first command for its type, language and area;
                    // with no commands, nothing is sent.
                    List<Command> commands = CommandStorage.getCommands(comunicator.getType(),
                                 comunicator.Language, device.Area);

                    if (commands.Count > 0) {
                        Command command = commands[0];
                        String sms = Utilities.composeSMS(comunicator, command, device);
                        Utilities.sendSMS(comunicator, sms);
                    }


                }
                // Security
                else if (device.isSAI_PARTIALIZED()) {

                    state.SelectedDevice = device;

                    // Partialized security devices open a partition list rather than the command
                    // grid.
                    GSMCRSMainForm.setMainPanel(new ShowPartializationsPanel(parentId));

                }
                // Comfort and Settings
                else {
                    state.SelectedDevice = device;
                    GSMCRSMainForm.setMainPanel(new ShowCommandsPanel(parentId));

                }
            }

            /// <summary>
            /// Get the associated device
            /// </summary>
            /// <returns>The device</returns>
            public Device getDevice() {
                return device;
            }

        }

    }
}
