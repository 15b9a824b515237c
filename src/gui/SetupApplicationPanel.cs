using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

namespace CRS290NET.gui
{
    /// <summary>
    /// Application configuration page
    /// </summary>
    public class SetupApplicationPanel : ApplicationPanel
    {

        /// <summary>
        /// Execute menu item
        /// </summary>
        private MenuItem runItem;

        /// <summary>
        /// SetupApplicationPanel constructor. Set title and remove Setup item.
        /// </summary>
        public SetupApplicationPanel()
            : base(CRS290NET.Properties.Resources.setupAppTitle, false, Constants.SETUP_FORM)
        {
            // The Setup entry is removed because this page is itself reached from the setup menu.
            removeSetupItem();
        }

        /// <summary>
        /// Initialize menu item
        /// </summary>
        protected override void init()
        {
            runItem = new MenuItem();
            runItem.Text = CRS290NET.Properties.Resources.run;
            runItem.Click += new EventHandler(runItem_Click);

            // Run is the only extra menu item; it acts on whichever of the two buttons holds
            // focus.
            addMenuItem(runItem);
        }

        /// <summary>
        /// Execute panel. Create and add buttons.
        /// </summary>
        protected override void execute()
        {
            // Docking to the top lets the panel take its height from the buttons rather than fill
            // the form.
            this.Dock = DockStyle.Top;
            this.BackColor = Constants.BACKGROUD_COLOR_FORM;

            SetupLanguageButton setupLanguageButton = new SetupLanguageButton();
            setupLanguageButton.TabIndex = 0;

            SetupSoundButton setupSoundButton = new SetupSoundButton();
            setupSoundButton.TabIndex = 1;

            // Top-docked controls stack in reverse order of addition, so the sound button is added
            // first to leave the language button on top.
            Controls.Add(setupSoundButton);
            Controls.Add(setupLanguageButton);
            // The height is the sum of both buttons, so adding a third button also needs its
            // height added here.
            this.Height = setupLanguageButton.getHeight() + setupSoundButton.getHeight();
        }

        /// <summary>
        /// Returns SETUP_APPLICATION_FORM.
        /// </summary>
        /// <returns>SETUP_APPLICATION_FORM.</returns>
        public override short getId()
        {
            return Constants.SETUP_APPLICATION_FORM;
        }

        /// <summary>
        /// This panel is not of kind CustomGridPanel. Returns false.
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
            GSMCRSMainForm.setMainPanel(new SetupPanel(Constants.SETUP_APPLICATION_FORM));
        }

        /// <summary>
        /// Execute menu item callback method.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        public void runItem_Click(object sender, EventArgs e)
        {
            // Nothing happens when no button has focus.
            Control control = getButtonInFocus();

            if (control != null)
            {
                if (control is SetupLanguageButton)
                {
                    ((SetupLanguageButton)control).execute();
                }
				// The two checks are independent, but a control is only ever one of the two types,
				// so at most one execute runs.
				if ( control is SetupSoundButton ) {
					((SetupSoundButton)control).execute();
				}
            }
        }

        /// <summary>
        /// Return the button in focus
        /// </summary>
        /// <returns>Control</returns>
        private Control getButtonInFocus()
        {
            // The scan goes through every control and keeps the last focused one, returning null
            // when none has focus.
            Control control = null;

            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i].Focused)
                {
                    control = Controls[i];
                }
            }
            return control;
        }

      
        public class SetupLanguageButton : CustomImageButton
        {

            /// <summary>
            /// Padding between image and its border
            /// </summary>
            int padding;

            /// <summary>
            /// SetupLanguageButton constructor
            /// </summary>
            public SetupLanguageButton()
                : base(CRS290NET.Properties.Resources.appLanguage)
            {
                ImageWrapper iw = Utilities.getImageWrapper(Constants.APPLICATION_SETUP_LANGUAGE_IMAGE);
                this.Image = iw.Image;
                this.Dock = DockStyle.Top;
                this.LabelPosition = CustomImageButton.LabelPositionType.RIGHT;
                // Padding is five percent of the width at construction time, before docking
                // resizes the button; a width of 200 gives 10.
                padding = (int)(this.Width * 0.05);
                setPadding(padding, padding, padding, padding);
            }

            /// <summary>
            /// Key down callback method. Triggered when user hits arrow keys or enter key. 
            /// </summary>
            /// <param name="e">KeyEventArgs</param>
            protected override void OnKeyDown(KeyEventArgs e)
            {
                // The base handler runs first so arrow-key navigation still works before Enter
                // triggers the action.
                base.OnKeyDown(e);
                if (e.KeyCode == Keys.Enter)
                {
                    execute();
                }
            }

            /// <summary>
            /// Execute method. Show the LanguageApplicationPanel.
            /// </summary>
            public override void execute()
            {
                GSMCRSMainForm.setMainPanel(new LanguageApplicationPanel());
            }
        }

        public class SetupSoundButton : CustomImageButton
        {

            /// <summary>
            /// Padding between image and its border
            /// </summary>
            int padding;

            /// <summary>
            /// SetupSoundButton constructor
            /// </summary>
            public SetupSoundButton()
                : base(CRS290NET.Properties.Resources.appSoundEffects)
            {
                ImageWrapper iw = Utilities.getImageWrapper(Constants.APPLICATION_SETUP_SOUND_IMAGE);
                this.Image = iw.Image;
                this.Dock = DockStyle.Top;
                this.LabelPosition = CustomImageButton.LabelPositionType.RIGHT;
                // Same five-percent padding rule as the language button, taken from the width
                // before docking.
                padding = (int)(this.Width * 0.05);
                setPadding(padding, padding, padding, padding);
            }

            /// <summary>
            /// Key down callback method. Triggered when user hits arrow keys or enter key. 
            /// </summary>
            /// <param name="e">KeyEventArgs</param>
            protected override void OnKeyDown(KeyEventArgs e)
            {
                base.OnKeyDown(e);
                if (e.KeyCode == Keys.Enter)
                {
                    execute();
                }
            }

            /// <summary>
            /// Execute method. Show the SoundEffectsApplicationPanel.
            /// </summary>
            public override void execute()
            {
                GSMCRSMainForm.setMainPanel(new SoundEffectsApplicationPanel());
            }
        }		
    }

}
