/*
 * Lets the user pick the application language from one checkbox per entry of State.LANGUAGES,
 * keeping at most one box checked. init builds the save menu item, execute builds and docks the
 * checkboxes with the current language checked, and onClick unchecks the others whenever a box
 * becomes checked. Saving asks for confirmation, writes the checked language into the State
 * singleton and calls save. Both saving and going back then move on: to the communicator panel on
 * the first run, clearing State.FirstRun, or to the setup panel otherwise.
 */
using System;
using System.Windows.Forms;
using CRS290NET.Properties;

namespace CRS290NET.gui
{
    public class LanguageApplicationPanel : ApplicationPanel
    {

        private MenuItem saveItem;

        private LanguageCheckBox[] languages;


        public LanguageApplicationPanel()
            : base(CRS290NET.Properties.Resources.setupAppLanguageTitle, false, Constants.SETUP_APPLICATION_LANGUAGE_FORM)
        {
            // rimuovo il menù di setup
            this.removeSetupItem();
        }

        protected override void init()
        {
            // The array has three fixed slots. execute fills one slot per State.LANGUAGES entry,
            // while onClick and saveItem_Click walk the whole array.
            languages = new LanguageCheckBox[3];
            this.saveItem = new MenuItem();
            this.saveItem.Text = CRS290NET.Properties.Resources.save;
            this.saveItem.Click += new EventHandler(saveItem_Click);

            this.addMenuItem(this.saveItem);
        }

        protected override void execute()
        {
            this.Dock = DockStyle.Fill;
            this.BackColor = Constants.BACKGROUD_COLOR_FORM;

            State state = State.getInstance();

            // Looping from the last index down, with each box docked to the top, leaves index 0 at
            // the top, because WinForms docks the last-added control first.
            for (int i = State.LANGUAGES.Length - 1; i > -1; i--)
            {
                // The label comes from Constants.LANGUAGES_CONSTANTS at the same index as
                // State.LANGUAGES, so both lists must share their order.
                languages[i] = new LanguageCheckBox(Utilities.getTranslation(Constants.LANGUAGES_CONSTANTS[i]));
                languages[i].TabIndex = i;
                languages[i].Checked = State.LANGUAGES[i].Equals(state.Language);
                // This grows the box by 80 percent, truncated to an int; a height of 20 becomes
                // 36.
                languages[i].Height += (int)(languages[i].Height * 0.8);
                languages[i].Click += new EventHandler(onClick);

                Controls.Add(languages[i]);
            }

        }

        public void onClick(object sender, EventArgs e)
        {
            LanguageCheckBox calling = (LanguageCheckBox)sender;

            // CheckBox flips Checked before raising Click, so the handler sees the new value.
            // Unchecking the only checked box leaves no box checked.
            if (calling.Checked == true)
            {
                for (int i = 0; i < languages.Length; i++)
                {
                    if (languages[i].Equals(calling) == false)
                    {
                        languages[i].Checked = false;
                    }
                }
            }

        }
        public override short getId() { return Constants.SETUP_APPLICATION_LANGUAGE_FORM; }

        public override bool IsGridPanel { get { return false; } }

        /// <summary>
        /// Going back does not save anything but follows the same route as after a save.
        /// </summary>
        protected override void back_Click(object sender, EventArgs e)
        {
            if (State.FirstRun)
            {

                State.FirstRun = false;
                GSMCRSMainForm.setMainPanel(State.getComunicatorPanel());

            }
            else
            {
                GSMCRSMainForm.setMainPanel(new SetupApplicationPanel());
            }
        }
        public void saveItem_Click(object sender, EventArgs e)
        {
            string header = CRS290NET.Properties.Resources.confirmationTitle;
            string message = CRS290NET.Properties.Resources.confirmationLanguageText;

            if (MessageDialog.showConfirmation(header, message))
            {
                State state = State.getInstance();

                // With no box checked, the language stays as it was; if several boxes were
                // checked, the highest checked index would win.
                for (int i = 0; i < languages.Length; i++)
                {
                    if (languages[i].Checked == true)
                    {
                        state.Language = State.LANGUAGES[i];
                    }
                }
                state.save();
                
                if (State.FirstRun)
                {

                    State.FirstRun = false;

                    GSMCRSMainForm.setMainPanel(State.getComunicatorPanel());

                }
                else
                {
                    GSMCRSMainForm.setMainPanel(new SetupApplicationPanel());
                }

            }

        }

        /// <summary>
        /// A checkbox that shows the focus colors from Constants while it has focus and returns to
        /// the normal pair when focus leaves.
        /// </summary>
        public class LanguageCheckBox : CheckBox
        {
            public LanguageCheckBox(String text)
            {
                Text = text;
                Dock = DockStyle.Top;

                BackColor = Constants.BACKGROUD_COLOR_FORM;
                ForeColor = Constants.LABEL_NOT_IN_FOCUS_FORE_COLOR;
            }
            protected override void OnLostFocus(EventArgs e)
            {
                base.OnLostFocus(e);
              
                BackColor = Constants.BACKGROUD_COLOR_FORM;
                ForeColor = Constants.LABEL_NOT_IN_FOCUS_FORE_COLOR;
            }

            protected override void OnGotFocus(EventArgs e)
            {
                base.OnGotFocus(e);
        
                BackColor = Constants.BACKGROUD_FOCUSED_COLOR_FORM;
                ForeColor = Constants.LABEL_IN_FOCUS_FORE_COLOR;
            }
        }

    }
}
