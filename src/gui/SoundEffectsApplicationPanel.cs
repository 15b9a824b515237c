using System;
using System.Windows.Forms;
using System.Drawing;

namespace CRS290NET.gui
{
    /// <summary>
    /// Sound effects menu
    /// </summary>
    public class SoundEffectsApplicationPanel : ApplicationPanel
    {

        /// <summary>
        /// Play menu item
        /// </summary>
        private MenuItem playItem;

        /// <summary>
        /// Save menu item
        /// </summary>
        private MenuItem saveItem;

        /// <summary>
        /// Combo boxes array
        /// </summary>
        private SoundComboBox[] comboBoxes;

        /// <summary>
        /// SoundEffectsApplicationPanel constructor. Set title and remove Setup item.
        /// </summary>
        public SoundEffectsApplicationPanel()
            : base(CRS290NET.Properties.Resources.setupAppSoundTitle, false, Constants.SETUP_APPLICATION_SOUND_EFFECTS_FORM)
        {
            // The Setup entry is removed because this page is already inside the setup menu.
            removeSetupItem();
        }


        /// <summary>
        /// Initialize menu items
        /// </summary>
        protected override void init()
        {
            saveItem = new MenuItem();
            saveItem.Text = CRS290NET.Properties.Resources.save;
            saveItem.Click += new EventHandler(saveItem_Click);

            playItem = new MenuItem();
            playItem.Text = CRS290NET.Properties.Resources.play;
            playItem.Click += new EventHandler(playItem_Click);

            // Save is added before Play, which fixes their order in the menu.
            addMenuItem(saveItem);
            addMenuItem(playItem);
        }


        /// <summary>
        /// Execute panel. Create and add buttons.
        /// </summary>
        protected override void execute()
        {
            this.BackColor = Constants.BACKGROUD_COLOR_FORM;
            this.Dock = DockStyle.Top;

            State state = State.getInstance();

            // There is one combo box per entry in the sounds list, and the same index is used into
            // SOUND_STRINGS and state.Sounds, so those arrays must be at least as long.
            comboBoxes = new SoundComboBox[Constants.SOUNDS.Length];

            this.Height = 0;
            // The loop runs backwards because top-docked controls stack in reverse; this leaves
            // the first sound at the top.
            for (int i = Constants.SOUNDS.Length - 1; i > -1; i--)
            {

                Label label = new Label();
                label.Text = Utilities.getTranslation(Constants.SOUND_STRINGS[i]);
                label.Dock = DockStyle.Top;
                label.ForeColor = Constants.EDIT_LABEL_COLOR_FORM;
                label.Font = Constants.LABEL_FONT;

                comboBoxes[i] = new SoundComboBox(state.Sounds[i]);
                comboBoxes[i].TabIndex = i;

                // The combo box is added before its label so that, with reverse stacking, the
                // label shows above it.
                Controls.Add(comboBoxes[i]);
                Controls.Add(label);

                // The height grows with each label and combo pair so that the panel fits all of
                // them.
                this.Height = this.Height + comboBoxes[i].Height + label.Height;
            }
        }

        /// <summary>
        /// Returns SETUP_APPLICATION_SOUND_EFFECTS_FORM
        /// </summary>
        /// <returns>SETUP_APPLICATION_SOUND_EFFECTS_FORM</returns>
        public override short getId()
        {
            return Constants.SETUP_APPLICATION_SOUND_EFFECTS_FORM;
        }

        /// <summary>
        /// This panel is not of kind CustomGridPanel. Returns <code>false</code>
        /// </summary>
        public override bool IsGridPanel
        {
            get { return false; }
        }

        /// <summary>
        /// Back button actions. Show SetupPanel.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        protected override void back_Click(object sender, EventArgs e)
        {
            GSMCRSMainForm.setMainPanel(new SetupApplicationPanel());
        }

        /// <summary>
        /// Play menu item callback method. Plays the selected sound.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        public void playItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < comboBoxes.Length; i++)
            {
                if (comboBoxes[i].Focused)
                {
                    // The combo index is used directly as the sound number; index 0 is the
                    // no-sound entry.
                    Utilities.playSound((short)comboBoxes[i].SelectedIndex);
                }
            }
        }

        /// <summary>
        /// Save menu item callback method. Save the state of this panel.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        public void saveItem_Click(object sender, EventArgs e)
        {
            string titleConfirm = CRS290NET.Properties.Resources.confirmationTitle;
            string textConfirm = CRS290NET.Properties.Resources.confirmationSoudText;

            // Nothing is saved unless the user confirms, and the panel then stays open.
            if (MessageDialog.showConfirmation(titleConfirm, textConfirm))
            {
                State state = State.getInstance();
                for (int i = 0; i < comboBoxes.Length; i++)
                {
                    // Each selected index is stored as the sound number for that slot, matching
                    // the order in which they were built.
                    state.Sounds[i] = (short)comboBoxes[i].SelectedIndex;

                }
                state.save();
                GSMCRSMainForm.setMainPanel(new SetupApplicationPanel());
            }
        }

        public class SoundComboBox : ComboBox
        {
            public SoundComboBox(int selectedIndex)
            {
                // Index 0 is always the no-sound entry, so sound n sits at index n.
                Items.Add(CRS290NET.Properties.Resources.noSounds);

                // With AVAILABLE_SOUNDS of 3, the items are the no-sound entry, then the sound
                // name with 1, 2 and 3 appended.
                for (int i = 1; i < Constants.AVAILABLE_SOUNDS + 1; i++)
                {

                    Items.Add(Constants.SOUND_NAME_STRING + i);
                }

                // Selection is set after the items exist; an index outside 0 to AVAILABLE_SOUNDS
                // throws.
                SelectedIndex = selectedIndex;
                this.BackColor = Constants.FIELD_BACKGROUND;
                this.Dock = DockStyle.Top;
            }

            /// <summary>
            /// Got focus callback.
            /// </summary>
            /// <param name="e">EventArgs</param>
            protected override void OnGotFocus(EventArgs e)
            {
                base.OnGotFocus(e);
                this.BackColor = Constants.FIELD_BACKGROUND_FOCUSED;
            }

            /// <summary>
            /// Lost focus callback.
            /// </summary>
            /// <param name="e">EventArgs</param>
            protected override void OnLostFocus(EventArgs e)
            {
                // This override does not call the base handler and only restores the unfocused
                // colour.
                this.BackColor = Constants.FIELD_BACKGROUND;
            }
        }
    }
}
