/*
 * Setup screen with one button for the application settings and one button per communicator from
 * the shared State, plus a back item that returns to the communicator panel. When a button gets
 * focus, the menu is rebuilt in a fixed order: run, new (only when State allows another
 * communicator), delete (for communicator buttons only), then help. Run executes the focused
 * button, opening either the application setup panel or the editor for that communicator. Delete
 * removes the communicator from State, calls delete on State and rebuilds this panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CRS290NET.gui
{
    public class SetupPanel:ApplicationPanel
    {        
        private MenuItem runItem;
        private MenuItem newItem;
        private MenuItem deleteItem;
        

        /// <summary>
        /// Passing false gives a back item instead of exit. removeSetupItem runs after the base
        /// constructor appended the setup entry, so setup is not offered inside setup.
        /// </summary>
        public SetupPanel(short parentForm):base(Properties.Resources.setupFormTitle,false,parentForm)
        {
            this.removeSetupItem();
        }

        /// <summary>
        /// Runs inside the base constructor. newItem stays null when State refuses another
        /// communicator, which is why later code checks it. Run and delete are built here but added
        /// only when a button gets focus.
        /// </summary>
        protected override void init()
        {            
            runItem = new MenuItem();
            runItem.Text = Properties.Resources.run;
            runItem.Click += new EventHandler(runItem_Click);
            if (State.getInstance().canAddNewComunicator())
            {
                newItem = new MenuItem();
                newItem.Text = Properties.Resources.newComunicator;
                newItem.Click += new EventHandler(newItem_Click);
                this.addMenuItem(newItem);
            }
            deleteItem = new MenuItem();
            deleteItem.Text = Properties.Resources.deleteComTitle;
            deleteItem.Click += new EventHandler(deleteItem_Click);
        }

        protected override void execute()
        {
            this.Dock = DockStyle.Top;
            State state = State.getInstance();
            List<Comunicator> coms = state.Comunicators;
            int buttons = coms.Count;
            this.Height = 0;
            int buttonHeight = 0;
            
             SetupApplicationButton buttonApp = new SetupApplicationButton();
             buttonApp.GotFocus += new EventHandler(this.applicationButtom_GotFocus);
             buttonApp.TabIndex = 0;
             buttonHeight = buttonApp.getHeight();

            // TabIndex gives the application button 0 and coms[i] the value i + 1, so the tab
            // order follows the list order whatever the add order.
            for (int i = buttons - 1; i > -1; i--)
            {
                SetupComunicatorButton buttonComm = new SetupComunicatorButton(coms[i]);
                buttonComm.GotFocus += new EventHandler(this.buttom_GotFocus);
                buttonComm.TabIndex = i+1;
                this.Controls.Add(buttonComm);
            }
            // Every row is sized to the application button's height. Example: 3 communicators and
            // a button height of 50 give 50 × 4 = 200.
            this.Height = buttonHeight*(buttons + 1);
            this.Controls.Add(buttonApp);
        }

        public override short getId()
        {
 	       return Constants.SETUP_FORM;
        }
        /// <summary>
        /// Removes everything and re-adds it, so the order stays run, new, delete, help no matter
        /// which button had focus before; removeMenuItem ignores items that are absent.
        /// </summary>
        private void changeMenu(bool isComunicator)
        {
            if (isComunicator)
            {                
                this.removeHelpItem();                
                this.removeMenuItem(this.deleteItem);
                if (newItem != null)
                {
                    this.removeMenuItem(this.newItem);
                }
                this.removeMenuItem(this.runItem);
                this.addMenuItem(runItem);
                if (newItem != null)
                {
                    this.addMenuItem(this.newItem);
                }
                this.addMenuItem(this.deleteItem);
                this.addHelpItem();               
            }
            else
            {                
                this.removeHelpItem(); 
                this.removeMenuItem(this.deleteItem);
                if (newItem != null)
                {
                    this.removeMenuItem(this.newItem);
                }
                this.removeMenuItem(this.runItem);
                this.addMenuItem(runItem);
                if (newItem != null)
                {
                    this.addMenuItem(this.newItem);
                }
                this.addHelpItem();
            }
        }       

        /// <summary>
        /// Always goes back to the communicator panel; ParentId is not used here.
        /// </summary>
        protected override void back_Click(object sender, EventArgs e)
        {
            GSMCRSMainForm.setMainPanel(State.getComunicatorPanel());
        }


        /// <summary>
        /// Acts only when a communicator button has focus. After Yes, it updates State and swaps in
        /// a fresh SetupPanel so the buttons match the new list; the new panel's parent id is
        /// SETUP_FORM.
        /// </summary>
        private void deleteItem_Click(object sender, EventArgs e)
        {            
            Control c = this.getButtonInFocus();            
            if (c != null && c is SetupComunicatorButton)
            {
                String title = Properties.Resources.deleteComTitle;
                String text = Properties.Resources.deleteComText;
                if (MessageDialog.showConfirmation(title, text))
                {
                    State state = State.getInstance();
                    state.removeComunicator(((SetupComunicatorButton)c).Comunicator);
                    state.delete();
                    GSMCRSMainForm.setMainPanel(new SetupPanel(this.getId()));
                }
            }
        } 
    
        private void newItem_Click(object sender, EventArgs e)
        {
            GSMCRSMainForm.setMainPanel(new EditComunicatorPanel(this.getId(),new EmptyComunicator())); 
        }      

        /// <summary>
        /// Dispatches to the focused button's execute; nothing happens when no child has focus.
        /// </summary>
        private void runItem_Click(object sender, EventArgs e)
        {
            Control c = this.getButtonInFocus();
            if (c != null)
            {
                if (c is SetupApplicationButton)
                {
                    ((SetupApplicationButton)c).execute();
                }
                if (c is SetupComunicatorButton)
                {
                    ((SetupComunicatorButton)c).execute();
                }                
            }
        }
        /// <summary>
        /// Scans every child; if several report focus, the last one wins, and null means none is
        /// focused.
        /// </summary>
        private Control getButtonInFocus()
        {
            Control c = null;
            for(int i = 0; i<this.Controls.Count ; i++)
            {                
                if (this.Controls[i].Focused)
                {
                    c = this.Controls[i] ;
                }
            }
            return c;
        }

        private void buttom_GotFocus(object sender, EventArgs e)
        {
            this.changeMenu(true);
        }       
        private void applicationButtom_GotFocus(object sender, EventArgs e)
        {
            this.changeMenu(false);
        }

        public override bool IsGridPanel
        {
            get
            {
                return false;
            }
        }
        
        public class SetupComunicatorButton : CustomImageButton
        {
            private Comunicator comunicator;
            private int padding;
            public Comunicator Comunicator
            {
                get
                {
                    return comunicator;
                }
                set
                {
                    comunicator = value;
                }
            }
            /// <summary>
            /// The label is the communicator's name and the images come from its ImageWrapper.
            /// Padding is 5 % of the Width at construction, for example 10 on each side for a width
            /// of 200.
            /// </summary>
            public SetupComunicatorButton(Comunicator comunicator):base(comunicator.Name)
            {                
                this.comunicator = comunicator;
                ImageWrapper ico = this.comunicator.Iw;
                this.Image = ico.Image;
                this.ImageDown = ico.RolloverImage;
                this.Dock = DockStyle.Top;
                this.LabelPosition = LabelPositionType.RIGHT;                
                 padding = (int)(this.Width * 0.05);
                 this.setPadding(padding, padding, padding, padding);
            }

            /// <summary>
            /// Enter runs execute directly, skipping the focus-then-click rule of OnClick.
            /// </summary>
            protected override void OnKeyDown(KeyEventArgs e)
            {
                base.OnKeyDown(e);
                if (e.KeyCode == Keys.Enter)
                {
                    this.execute();
                }
            }

            /// <summary>
            /// Opens the editor for this communicator, with SETUP_FORM as the parent id.
            /// </summary>
            public override void execute()
            {
                GSMCRSMainForm.setMainPanel(new EditComunicatorPanel(Constants.SETUP_FORM, comunicator)); 
            }
        }
        public class SetupApplicationButton : CustomImageButton
        {
            private int padding;
            /// <summary>
            /// Same layout as the communicator button, with the text and images taken from the
            /// application resources; execute opens the application setup panel.
            /// </summary>
            public SetupApplicationButton() : base(Properties.Resources.application)
            {
                ImageWrapper ico = Utilities.getImageWrapper(Constants.APPLICATION_SETUP_IMAGE);
                this.Image = ico.Image;
                this.ImageDown = ico.RolloverImage;
                this.Dock = DockStyle.Top;
                this.LabelPosition = LabelPositionType.RIGHT;
                 padding = (int)(this.Width * 0.05);
                 this.setPadding(padding, padding, padding, padding);
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                base.OnKeyDown(e);
                if (e.KeyCode == Keys.Enter)
                {
                    this.execute();
                }
            }

            
            public override void execute()
            {
                GSMCRSMainForm.setMainPanel(new SetupApplicationPanel());
            }
        }       
    }
}
