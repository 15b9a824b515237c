/*
 * Builds the Windows CE screen for creating or editing one device of the selected communicator.
 * The device itself and the communicator are read from the shared State singleton, and the
 * finished device is written back there. The panel works with two helper controls. DeviceTypeCombo
 * picks the device area, and each pick suggests a code and shows or hides the partialization
 * fields on the panel. IconDeviceButton opens the image picker. On save, the panel validates the
 * fields, copies them into the device, and, for an SAI device on a COM_1942 communicator, also
 * writes a companion SAI_PARTIALIZED device. It then persists State and moves to a listing panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Linq;
using CRS290NET.gui.controller;

namespace CRS290NET.gui
{
    public class EditDevicePanel : ApplicationPanel
    {
        /// <summary>
        /// Holds the device name. The "Par" fields below hold the name and bookmark flag of the
        /// partialized companion device.
        /// </summary>
        private CustomTextBox nameText;

        private CustomTextBox nameParText;

        private DeviceTypeCombo deviceTypeCombo;

        private CustomCheckBox bookmarkCheck;
        private CustomCheckBox bookmarkParCheck;

        private CustomTextBox gsmIdText;

        private IconDeviceButton iconButton;

        private PartializationPanel partPanel;

        private Label parLabel;

        /// <summary>
        /// The communicator captured once in init. The combo and the navigation counts use this
        /// instance, while save re-reads it from State.
        /// </summary>
        private Comunicator selectedComunicator;

        private MenuItem saveItem;

        public PartializationPanel PartPanel
        {
            get { return partPanel; }
            set { partPanel = value; }
        }

        public Label ParLabel
        {
            get { return parLabel; }
            set { parLabel = value; }
        }

        public CustomTextBox NameParText
        {
            get { return nameParText; }
            set { nameParText = value; }
        }

        public CustomCheckBox BookmarkParCheck
        {
            get { return bookmarkParCheck; }
            set { bookmarkParCheck = value; }
        }

        public CustomTextBox GsmIdText
        {
            get { return gsmIdText; }
            set { gsmIdText = value; }
        }

        /// <summary>
        /// Creates a blank device and makes it the selected one. This constructor and the
        /// parameterless one both use iconButton and other controls that only init and execute
        /// assign.
        /// </summary>
        public EditDevicePanel(bool exitButton)
            : base(Properties.Resources.confDevForm, exitButton, Constants.NO_PARENT)
        {
            this.Updating = true;
            Device selectedDevice = new Device();
            State.getInstance().SelectedDevice = selectedDevice;
            iconButton.Iw = selectedDevice.Iw;
            removeSetupItem();
        }

        /// <summary>
        /// Edit mode: it loads the already selected device into the controls through fillData.
        /// </summary>
        public EditDevicePanel()
            : base(Properties.Resources.confDevForm, false, Constants.NO_PARENT)
        {
            this.Updating = true;
            fillData();
            removeSetupItem();
        }

        /// <summary>
        /// Creates the input controls and the save menu item. It also makes sure State has a
        /// selected device, so the later code that reads SelectedDevice does not meet null.
        /// </summary>
        protected override void init()
        {
            this.Location = new Point(0, 0);
            selectedComunicator = State.getInstance().SelectedComunicator;

            nameText = new CustomTextBox();
            nameText.AcceptsReturn = false;
            nameText.AcceptsTab = false;
            nameText.Dock = DockStyle.Top;

            nameParText = new CustomTextBox();
            nameParText.AcceptsReturn = false;
            nameParText.AcceptsTab = false;
            nameParText.Dock = DockStyle.Top;

            deviceTypeCombo = new DeviceTypeCombo(selectedComunicator, this);

            bookmarkCheck = new CustomCheckBox();
            bookmarkCheck.Dock = DockStyle.Top;
            bookmarkCheck.Text = Properties.Resources.enableBookmark;

            bookmarkParCheck = new CustomCheckBox();
            bookmarkParCheck.Dock = DockStyle.Top;
            bookmarkParCheck.Text = Properties.Resources.enableBookmark;

            gsmIdText = new CustomTextBox();
            gsmIdText.AcceptsReturn = false;
            gsmIdText.AcceptsTab = false;
            gsmIdText.Dock = DockStyle.Top;

            //SAVE BUTTON
            saveItem = new MenuItem();
            saveItem.Text = Properties.Resources.save;
            saveItem.Click += new EventHandler(saveItem_Select);

            if (State.getInstance().SelectedDevice == null)
            {
                State.getInstance().SelectedDevice = new Device();
            }



            // The partialization panel always starts from a fresh Device's partializations.
            // fillData later replaces them with the companion device's set when one exists.
            partPanel = new PartializationPanel(new Device().Partializations, true);
        }

        /// <summary>
        /// Creates the labels and the icon button, then docks every control on the panel.
        /// </summary>
        protected override void execute()
        {
            Label nameLabel = new CustomLabel();
            nameLabel.Text = Properties.Resources.name + Constants.SYMBOL_EDIT_LABEL;

            Label iconLabel = new CustomLabel();
            iconLabel.Text = Properties.Resources.icon + Constants.SYMBOL_EDIT_LABEL;

            //GENERATE BUTTON ICON
            iconButton = new IconDeviceButton(this);
            iconButton.TabIndex = 1;

            Label deviceTypeLabel = new CustomLabel();
            deviceTypeLabel.Text = Properties.Resources.typeDevice + Constants.SYMBOL_EDIT_LABEL;

            Label gsmLabel = new CustomLabel();
            gsmLabel.Text = Properties.Resources.idGsm + Constants.SYMBOL_EDIT_LABEL;

            Label pNameLabel = new CustomLabel();
            pNameLabel.Text = Properties.Resources.name + Constants.SYMBOL_EDIT_LABEL;

            parLabel = new CustomLabel();
            parLabel.Text = Properties.Resources.partializations + Constants.SYMBOL_EDIT_LABEL;


            deviceTypeCombo.Font = Constants.LABEL_FONT;
            nameText.Font = Constants.TEXT_FONT;
            gsmIdText.Font = Constants.TEXT_FONT;

            // Both bookmark boxes stay disabled when the communicator has bookmarks turned off.
            // Their Checked values are still saved.
            this.bookmarkCheck.Enabled = State.getInstance().SelectedComunicator.BookmarksEnabled;
            this.bookmarkParCheck.Enabled = State.getInstance().SelectedComunicator.BookmarksEnabled;

            // Controls are added in reverse of their on-screen order because, with DockStyle.Top,
            // the control added last ends up at the top. The TabIndex values run from the name (0)
            // through the icon (1), the bookmark (2), the type (3) and the code (4) to the partial
            // name (5) and the partial bookmark (6).
            this.Controls.Add(partPanel);
            bookmarkParCheck.TabIndex = 6;
            this.Controls.Add(bookmarkParCheck);
            nameParText.TabIndex = 5;
            this.Controls.Add(nameParText);
            this.Controls.Add(pNameLabel);

            this.Controls.Add(parLabel);
            gsmIdText.TabIndex = 4;
            this.Controls.Add(gsmIdText);
            this.Controls.Add(gsmLabel);
            deviceTypeCombo.TabIndex = 3;
            this.Controls.Add(deviceTypeCombo);
            this.Controls.Add(deviceTypeLabel);
            this.bookmarkCheck.TabIndex = 2;
            this.Controls.Add(bookmarkCheck);
            this.Controls.Add(iconButton);
            this.Controls.Add(iconLabel);
            nameText.TabIndex = 0;
            this.Controls.Add(nameText);
            this.Controls.Add(nameLabel);

            //ADDTIONAL
            this.Height = nameLabel.Height + nameText.Height +
                iconLabel.Height + iconButton.Height +
                bookmarkCheck.Height + deviceTypeLabel.Height +
                deviceTypeCombo.Height + gsmLabel.Height +
                gsmIdText.Height + parLabel.Height + pNameLabel.Height +
                nameParText.Height + bookmarkParCheck.Height + partPanel.Height;

            // Selecting index 0 fires the combo's change handler. That fills in a suggested code
            // and sets whether the partial fields are visible.
            deviceTypeCombo.select();
            addMenuItem(saveItem);

            // The soft input panel starts hidden, and its show and hide events resize this panel
            // through ipEnabledChanged.
            if (GSMCRSMainForm.Ip != null)
            {
                GSMCRSMainForm.Ip.Enabled = false;
                GSMCRSMainForm.Ip.EnabledChanged += new EventHandler(ipEnabledChanged);
            }
        }

        /// <summary>
        /// Grows the panel by the keyboard's height when the input panel opens and shrinks it when
        /// it closes, so the content can scroll above the keyboard. For example, with a 400 px
        /// panel and an 80 px keyboard, the height becomes 480 and then returns to 400. The shrink
        /// uses the height stored at the last open, so opens and closes must alternate.
        /// </summary>
        public void ipEnabledChanged(object sender, EventArgs e)
        {
            SuspendLayout();
            if (GSMCRSMainForm.Ip.Enabled)
            {
                GSMCRSMainForm.IpHeight = GSMCRSMainForm.Ip.Bounds.Height;

                Height += GSMCRSMainForm.IpHeight;
            }
            else
            {
                Height -= GSMCRSMainForm.IpHeight;
            }
            ResumeLayout();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            listenToInputPanelWhileShown(new EventHandler(ipEnabledChanged));
        }

        public override short getId()
        {
            return Constants.EDIT_DEVICE_FORM;
        }

        private ApplicationPanel getPanel()
        {
            return this;
        }

        /// <summary>
        /// Receives the icon picked in the image manager.
        /// </summary>
        public override void updateIcon(ImageWrapper iw)
        {
            this.iconButton.Iw = iw;
        }

        /// <summary>
        /// The argument is ignored; the button always falls back to the default device image.
        /// </summary>
        public override void removeIcon(ImageWrapper iw)
        {
            this.iconButton.Iw = Utilities.getImageWrapper(Constants.DEFAULT_DEVICE_IMAGE);
        }

        /// <summary>
        /// Order of steps: confirm, then validate, then save, then navigate. Nothing is written if
        /// the user declines or validation fails.
        /// </summary>
        private void saveItem_Select(object sender, EventArgs e)
        {
            DeviceAreas areaAux = State.getInstance().SelectedArea;
            string title = Properties.Resources.confirmationTitle;
            string text = Properties.Resources.confirmationDevConfText;

            if (MessageDialog.showConfirmation(title, text))
            {
                if (validate())
                {
                    // save returns true only when the device was stored and State was persisted.
                    bool nullError = save();

                    if (nullError)
                    {
                        // Counts are taken after the save, so a newly added device counts. The
                        // device list is shown only when a real area is selected and it now holds
                        // devices; otherwise the areas panel opens. The flag passed to
                        // ShowAreasPanel is true when exactly one communicator exists.
                        State.getInstance().SelectedDevice = null;
                        int device_areas = selectedComunicator.countDevicesByArea(areaAux);

                        if (areaAux != DeviceAreas.NO_AREA && device_areas > 0)
                        {
                            GSMCRSMainForm.setMainPanel(new ShowDevicesPanel());
                        }
                        else
                        {
                            bool multicom = State.getInstance().Comunicators.Count == 1;
                            GSMCRSMainForm.setMainPanel(new ShowAreasPanel(multicom));
                        }
                    }
                }
            }
        }
        #region DATA MANAGEMENT

        /// <summary>
        /// Copies the selected device into the controls. setDevice runs before the code text is set
        /// because the combo's change handler overwrites GsmIdText with a suggested code.
        /// </summary>
        private void fillData()
        {
            Device selectedDevice = State.getInstance().SelectedDevice;

            nameText.Text = selectedDevice.Name;


            this.iconButton.Iw = selectedDevice.Iw;

            this.deviceTypeCombo.setDevice(selectedDevice);

            bookmarkCheck.Checked = selectedDevice.Bookmarked;

            gsmIdText.Text = selectedDevice.Code;

            //partialisation
            if (selectedDevice.Area == DeviceAreas.SAI)
            {
                Device parDevice = State.getInstance().SelectedComunicator.Devices.FirstOrDefault(d => d.isSAI_PARTIALIZED());

                if (parDevice != null)
                {
                    this.parLabel.Visible = true;
                    this.nameParText.Visible = true;
                    bookmarkParCheck.Visible = true;

                    partPanel.Visible = true;

                    this.nameParText.Text = parDevice.Name;
                    bookmarkParCheck.Checked = parDevice.Bookmarked;
                    partPanel.setPartializations(parDevice.Partializations);

                }
            }

        }



        /// <summary>
        /// Returns true only when every check passes. ValidatorInputData signals a bad value by
        /// throwing ValidatorException, which is caught here and shown as an error.
        /// </summary>
        private bool validate()
        {
            bool isValidate = false;
            try
            {
                ValidatorInputData.validateName(nameText.Text);
                ValidatorInputData.validateCode(selectedComunicator, deviceTypeCombo.getSelectedArea(), gsmIdText.Text);

                bool partEnabled = false;
                Partialization[] pars = partPanel.getPartializaions();
                // Reads exactly nine partializations, so the partialization panel must return at
                // least nine. Each configured slot needs a valid name. This check runs whatever
                // the device type is, even when the fields are hidden.
                for (int i = 0; i < 9; i++)
                {
                    if (pars[i].Configured)
                    {
                        partEnabled = true;
                        ValidatorInputData.validateName(pars[i].Name);
                    }
                }

                if (partEnabled)
                {
                    ValidatorInputData.validateName(nameParText.Text);
                }

                // A partial device name with no configured slot is rejected. For example, "North"
                // typed into the partial name with all nine slots unconfigured gives a
                // configuration error, while the same name with slot 3 configured passes, provided
                // both names validate.
                if (!partEnabled && !string.IsNullOrEmpty(nameParText.Text))
                {
                    MessageDialog.showError(Properties.Resources.configurationError, Properties.Resources.configurationError);
                    isValidate = false;
                }
                else
                {
                    isValidate = true;
                }
            }
            catch (ValidatorException ex)
            {
                MessageDialog.showError(Properties.Resources.configurationError, ex.Message);
                isValidate = false;
            }

            return isValidate;
        }

        /// <summary>
        /// Copies the control values into the selected device and registers it with the
        /// communicator before State is saved. Any ApplicationException raised on the way is shown,
        /// and false is returned.
        /// </summary>
        private bool save()
        {
            bool isSaved = false;
            try
            {

                Device dev = State.getInstance().SelectedDevice;

                dev.Name = nameText.Text;

                dev.Area = deviceTypeCombo.getSelectedArea();

                dev.Bookmarked = bookmarkCheck.Checked;

                dev.Code = gsmIdText.Text;

                // The icon is stored by id, so the button must always hold a non-null ImageWrapper
                // at this point.
                dev.ImageId = iconButton.Iw.Id;

                State state = State.getInstance();

                state.SelectedComunicator.addDevice(dev);
                // The partialized companion device is handled only for SAI on a 01942; for any other
                // type the partial fields are ignored even if filled in.
                if (deviceTypeCombo.getSelectedArea() == DeviceAreas.SAI &&
                    state.SelectedComunicator.getType() == ComunicatorTypes.COM_1942
                    )
                {
                    Partialization[] pars = partPanel.getPartializaions();
                    bool isPar = false;

                    // The companion device is written only when at least one of the nine slots is
                    // configured. It reuses an existing SAI_PARTIALIZED device if one exists,
                    // otherwise it creates a new one. Its code and icon are fixed values rather
                    // than user input.
                    for (int i = 0; i < 9; i++)
                    {
                        if (pars[i].Configured)
                        {
                            isPar = true;
                        }
                    }
                    if (isPar)
                    {
                        Device parDev = state.SelectedComunicator.Devices.FirstOrDefault(d => d.isSAI_PARTIALIZED());
                        if (parDev == null)
                        {
                            parDev = new Device();
                        }
                        parDev.Name = nameParText.Text;
                        parDev.Area = DeviceAreas.SAI_PARTIALIZED;
                        parDev.Partializations = pars;
                        parDev.Bookmarked = bookmarkParCheck.Checked;
                        parDev.Code = "SAIPAR";
                        parDev.ImageId = Constants.SAI_PARTIALIZED_ICON;

                        state.SelectedComunicator.addDevice(parDev);
                    }
                }
                state.save();

                MessageDialog.showInfo(
                 Properties.Resources.savedDev,
                 Properties.Resources.savedMessageDev
                 );

                isSaved = true;

            }
            catch (ApplicationException ex)
            {
                MessageDialog.showError(Properties.Resources.configurationError, ex.Message);
                isSaved = false;
            }

            return isSaved;
        }

        /// <summary>
        /// Reports whether any control differs from the selected device. The chained || keeps the
        /// result true once any difference is found.
        /// </summary>
        private bool isUpdated()
        {

            Device selectedDevice = State.getInstance().SelectedDevice;

            bool updated = false;

            updated = updated || !this.nameText.Text.Equals(selectedDevice.Name);

            updated = updated || !this.deviceTypeCombo.getSelectedArea().Equals(selectedDevice.Area);

            updated = updated || !this.bookmarkCheck.Checked.Equals(selectedDevice.Bookmarked);

            updated = updated || !this.gsmIdText.Text.Equals(selectedDevice.Code);

            updated = updated || !this.iconButton.Iw.Id.Equals(selectedDevice.ImageId);

            // Partial fields are compared only for an SAI device on a COM_1942 communicator whose
            // companion device exists. A null slot name always counts as a change.
            if (selectedDevice.Area == DeviceAreas.SAI &&
                    State.getInstance().SelectedComunicator.getType() == ComunicatorTypes.COM_1942
                    )
            {
                Device parDev = State.getInstance().SelectedComunicator.Devices.FirstOrDefault(d => d.isSAI_PARTIALIZED());
                if (parDev != null)
                {
                    updated = updated || !this.nameParText.Text.Equals(parDev.Name);
                    updated = updated || !this.bookmarkParCheck.Checked.Equals(parDev.Bookmarked);
                    Partialization[] pars = partPanel.getPartializaions();
                    for (int i = 0; i < 9; i++)
                    {
                        string namex = pars[i].Name;
                        updated = updated || (namex == null || !namex.Equals(parDev.Partializations[i].Name));
                    }
                }
            }
            return updated;
        }


        #endregion

        #region BUTTONS
        /// <summary>
        /// Device counts are taken before the prompt. When there are unsaved changes, declining the
        /// prompt leaves the user on this screen. SelectedDevice is cleared only when the changes
        /// are discarded. Routing: if the communicator has no devices, the communicator panel
        /// opens. If devices exist and the selected area still has some, the device list opens;
        /// otherwise State.getDevicePanel() opens.
        /// </summary>
        protected override void back_Click(object sender, EventArgs e)
        {
            DeviceAreas areaAux = State.getInstance().SelectedArea;
            int device_areas = selectedComunicator.countDevicesByArea(areaAux);
            int devices = selectedComunicator.countDevices();

            if (isUpdated())
            {
                string title = Properties.Resources.confirmationTitle;
                string text = Properties.Resources.abortConfDevText;

                if (MessageDialog.showConfirmation(title, text))
                {
                    State.getInstance().SelectedDevice = null;


                    if (devices > 0)
                    {
                        if (areaAux != DeviceAreas.NO_AREA && device_areas > 0)
                        {
                            GSMCRSMainForm.setMainPanel(new ShowDevicesPanel());
                        }
                        else
                        {
                            GSMCRSMainForm.setMainPanel(State.getDevicePanel());
                        }

                    }
                    else
                    {
                        GSMCRSMainForm.setMainPanel(State.getComunicatorPanel());
                    }
                }
            }
            else
            {

                if (devices > 0)
                {
                    if (areaAux != DeviceAreas.NO_AREA && device_areas > 0)
                    {
                        GSMCRSMainForm.setMainPanel(new ShowDevicesPanel());
                    }
                    else
                    {
                        GSMCRSMainForm.setMainPanel(State.getDevicePanel());
                    }

                }
                else
                {
                    GSMCRSMainForm.setMainPanel(State.getComunicatorPanel());
                }

            }
        }
        #endregion

        #region IMPLEMENT OF ABSTRACT METHOD
        public override bool IsGridPanel
        {
            get { return false; }
        }
        #endregion

    }
    /// <summary>
    /// The button shows the chosen device image with an edit label to its right. Pressing Enter
    /// opens the image manager.
    /// </summary>
    public class IconDeviceButton : CustomImageButton
    {
        private ImageWrapper iw;

        private EditDevicePanel panel;

        /// <summary>
        /// The padding is 5% of the button's width at construction time, before docking sets its
        /// final size. For example, a width of 200 gives 10 px on every side.
        /// </summary>
        private int padding;

        public IconDeviceButton(EditDevicePanel panel)
            : base("  " + Properties.Resources.edit)
        {
            iw = null;
            this.panel = panel;

            this.Dock = DockStyle.Top;
            this.Height = Properties.Resources.ico18.Height;

            LabelPosition = CustomImageButton.LabelPositionType.RIGHT;

            TextLabelAlignemnt = ContentAlignment.TopCenter;

            padding = (int)(this.Width * 0.05);
            setPadding(padding, padding, padding, padding);
        }

        /// <summary>
        /// The setter reads value.Image straight away, so callers pass a wrapper, never null. The
        /// rollover image becomes the pressed image.
        /// </summary>
        public ImageWrapper Iw
        {
            set
            {
                iw = value;
                this.Image = iw.Image;
                ImageDown = iw.RolloverImage;
            }
            get
            {
                return iw;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.Enter)
            {
                execute();
            }
        }

        /// <summary>
        /// Passes this edit panel to the image manager so the picker can reach it.
        /// </summary>
        public override void execute()
        {
            GSMCRSMainForm.setMainPanel(new ImagesManagerPanel(panel));
        }

    }

    /// <summary>
    /// Lists the areas the communicator offers. Item i of the combo is the translated name of
    /// areas[i], so the two lists must stay in the same order. An area's numeric value indexes
    /// AREAS_DEVICE_CONSTANTS to find its translation key.
    /// </summary>
    public class DeviceTypeCombo : ComboBox
    {
        private Comunicator comunicator;
        private List<DeviceAreas> areas;
        private EditDevicePanel panel;

        public DeviceTypeCombo(Comunicator comunicator, EditDevicePanel panel)
        {
            this.comunicator = comunicator;
            this.panel = panel;
            areas = comunicator.getAvailableAreas();

            foreach (DeviceAreas area in areas)
            {
                int x = (int)area;

                String areaName = Utilities.getTranslation(Constants.AREAS_DEVICE_CONSTANTS[x]);
                this.Items.Add(areaName);
            }

            this.Dock = DockStyle.Top;
        }

        /// <summary>
        /// Picks the first area only when there is one. With no areas, no selection is made and the
        /// change handler does not run.
        /// </summary>
        public void select()
        {
            if (areas.Count > 0)
            {
                this.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Used when editing: the list shrinks to the device's own area and the combo is disabled,
        /// so an existing device cannot change type.
        /// </summary>
        public void setDevice(Device device)
        {
            this.Items.Clear();
            areas = new List<DeviceAreas>();
            areas.Add(device.Area);
            foreach (DeviceAreas area in areas)
            {
                int x = (int)area;

                String areaName = Utilities.getTranslation(Constants.AREAS_DEVICE_CONSTANTS[x]);
                this.Items.Add(areaName);
            }
            this.SelectedIndex = 0;
            this.Enabled = false;
            this.Dock = DockStyle.Top;
        }

        /// <summary>
        /// Relies on a current selection, which select() or setDevice provides.
        /// </summary>
        public DeviceAreas getSelectedArea()
        {
            return areas[this.SelectedIndex];
        }


        #region Style

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.BackColor = Constants.FIELD_BACKGROUND_FOCUSED;
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.BackColor = Constants.FIELD_BACKGROUND;
        }
        #endregion

        #region PARTIALIZATIONS
        /// <summary>
        /// Each area change replaces the code with the communicator's suggestion and puts the caret
        /// at its end. For SAI, the code box is disabled, so the suggested code is kept.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            DeviceAreas area = areas[this.SelectedIndex];
            panel.GsmIdText.Text = comunicator.suggestDeviceCode(area);
            panel.GsmIdText.SelectionStart = panel.GsmIdText.Text.Length;
            panel.GsmIdText.Enabled = area != DeviceAreas.SAI;
            panel.GsmIdText.Invalidate();

            // Partial-zone fields are shown only for SAI on a 01942 communicator, matching the
            // condition save uses before it writes the partialized device.
            if (area == DeviceAreas.SAI && comunicator.getType() == ComunicatorTypes.COM_1942)
            {
                panel.ParLabel.Visible = true;
                panel.NameParText.Visible = true;
                panel.BookmarkParCheck.Visible = true;

                panel.PartPanel.Visible = true;
            }
            else
            {
                panel.ParLabel.Visible = false;
                panel.NameParText.Visible = false;
                panel.BookmarkParCheck.Visible = false;

                panel.PartPanel.Visible = false;
            }
        }
        #endregion
    }
}
