/*
 * Shows every communicator held by the State singleton as an image button in a grid, in State's
 * sorted order, and offers run, move-before and move-after menu items for the focused one. When a
 * button gains focus, it asks State whether its communicator has neighbors, and changeMenu
 * rebuilds the menu to match. Moving calls State.moveUp or moveDown and then replaces the main
 * panel with a new instance, so the grid is rebuilt in the new order. Running, by menu or by the
 * Enter key, stores the communicator as State.SelectedComunicator and switches to State's device
 * panel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


namespace CRS290NET.gui
{
    /**
     * use of composite pattern for multiple inheritance
     * e.g. for grid and list
     */
    public class ShowComunicatorPanel : ApplicationPanel
    {

        private MenuItem runItem;
        private MenuItem moveBeforeItem;
        private MenuItem moveAfterItem;

        private CustomGridPanel gridPanel;

        public ShowComunicatorPanel() :
            base(CRS290NET.Properties.Resources.showComunicatorsTitle, true, Constants.NO_PARENT)
        {
            Dock = DockStyle.Fill;
        }

        #region implementation methods
        protected override void init()
        {

            // init only creates these items; changeMenu adds them to the menu when a button gets
            // focus.
            runItem = new MenuItem();
            runItem.Text = CRS290NET.Properties.Resources.run;
            runItem.Click += new EventHandler(runItem_Click);

            moveBeforeItem = new MenuItem();
            moveBeforeItem.Text = CRS290NET.Properties.Resources.moveBefore;
            moveBeforeItem.Click += new EventHandler(moveBeforeItem_Click);

            moveAfterItem = new MenuItem();
            moveAfterItem.Text = CRS290NET.Properties.Resources.moveAfter;
            moveAfterItem.Click += new EventHandler(moveAfterItem_Click);
        }

        protected override void execute()
        {
            State state = State.getInstance();

            int number = state.countComunicators();

            // Exactly two communicators get a CustomGridPanel(1, 2); any other count gets a (2, 2)
            // one.
            if (number == 2)
            {

                gridPanel = new CustomGridPanel(1, 2);
            }
            else
            {
                gridPanel = new CustomGridPanel(2, 2);
            }

            gridPanel.BackColor = Constants.BACKGROUD_COLOR_FORM;
            // Buttons are added in State's sorted order, which moveUp and moveDown change.
            List<Comunicator> comunicators = state.getSortedComunicators();

            foreach (Comunicator comunicator in comunicators)
            {
                ComunicatorButtom button = new ComunicatorButtom(comunicator, this);
                gridPanel.addControl(button);
            }

            Controls.Add(gridPanel);


        }

        public override short getId() { return Constants.SHOW_COMUNICATORS_FORM; }

        #endregion

        #region change menu item 

        /// <summary>
        /// Every branch first removes setup, help and the items it touches, then adds run and the
        /// allowed move items, then adds setup and help back. This keeps setup and help last and
        /// stops run and the move items from being added twice when focus moves between buttons.
        /// Both neighbors give run, before and after; only a previous one gives run and before;
        /// only a next one gives run and after; neither gives run alone.
        /// </summary>
        protected void changeMenu(bool isPrev, bool isSucc)
        {
            if (isPrev)
            {
                if (isSucc == true)
                {
                    //aggiiungo alla fine delle opzioni il menù di setup
                    removeSetupItem();
                    removeHelpItem();
                    this.removeMenuItem(moveBeforeItem);
                    this.removeMenuItem(moveAfterItem);
                    this.removeMenuItem(runItem);
                    this.addMenuItem(runItem);
                    this.addMenuItem(moveBeforeItem);
                    this.addMenuItem(moveAfterItem);
                    addSetupItem();
                    addHelpItem();
                }
            }
            if (isPrev == true && isSucc == false)
            {
                removeSetupItem();
                removeHelpItem();
                this.removeMenuItem(moveBeforeItem);
                this.removeMenuItem(moveAfterItem);
                this.removeMenuItem(runItem);
                this.addMenuItem(runItem);
                this.addMenuItem(moveBeforeItem);
                addSetupItem();
                addHelpItem();
            }
            if (isPrev == false)
            {
                if (isSucc == true)
                {
                    removeSetupItem();
                    removeHelpItem();
                    this.removeMenuItem(moveBeforeItem);
                    this.removeMenuItem(moveAfterItem);
                    this.removeMenuItem(runItem);
                    this.addMenuItem(runItem);
                    this.addMenuItem(moveAfterItem);
                    addSetupItem();
                    addHelpItem();
                }
                else
                {
                    removeSetupItem();
                    removeHelpItem();
                    this.removeMenuItem(runItem);
                    this.addMenuItem(runItem);
                    addSetupItem();
                    addHelpItem();
                }
            }

        }
        #endregion

        #region gestione comandi

        private void moveAfterItem_Click(object sender, EventArgs e)
        {
            // The grid holds only ComunicatorButtom controls, so the cast holds; with nothing
            // focused, the click does nothing.
            ComunicatorButtom button = (ComunicatorButtom)gridPanel.getFocusedControl();

            if (button != null)
            {

                State state = State.getInstance();
                state.moveDown(button.Comunicator);
                // A new panel is built instead of reordering the buttons, so execute lays out the
                // grid again from the updated order.
                GSMCRSMainForm.setMainPanel(new ShowComunicatorPanel());
            }

        }

        private void moveBeforeItem_Click(object sender, EventArgs e)
        {
            ComunicatorButtom button = (ComunicatorButtom)gridPanel.getFocusedControl();

            if (button != null)
            {

                State state = State.getInstance();

                state.moveUp(button.Comunicator);
                GSMCRSMainForm.setMainPanel(new ShowComunicatorPanel());

            }

        }

        private void runItem_Click(object sender, EventArgs e)
        {
            ComunicatorButtom button = (ComunicatorButtom)gridPanel.getFocusedControl();

            if (button != null)
            {
                button.execute();
            }
        }


        #endregion

        #region proprieta
        public override bool IsGridPanel { get { return true; } }

        /// <summary>
        /// These read gridPanel, which execute creates, so execute must have run before they are
        /// used.
        /// </summary>
        public override int Colls { get { return gridPanel.Colls; } }

        public override int Rows { get { return gridPanel.Rows; } }

        public override System.Windows.Forms.Control PrevUpFocusedControl
        {
            get { return gridPanel.getPrevUpFocusedControl(); }
        }

        public override System.Windows.Forms.Control PrevDownFocusedControl
        {
            get { return gridPanel.getPrevDownFocusedControl(); }
        }

        #endregion


        //classe personalizzata destinata a rimemorizzare bottoni di tipo comunicatore con association
        public class ComunicatorButtom : CustomImageButton
        {
            private Comunicator comunicator;

            /// <summary>
            /// The button keeps its panel so that OnGotFocus can rebuild that panel's menu.
            /// </summary>
            private ShowComunicatorPanel panel;

            #region propriety
            public Comunicator Comunicator
            {
                get { return comunicator; }
                set { this.comunicator = value; }
            }
            #endregion

            /// <summary>
            /// The communicator's name becomes the caption, and its ImageWrapper supplies the
            /// normal and pressed images.
            /// </summary>
            public ComunicatorButtom(Comunicator comunicator, ShowComunicatorPanel panel) : base(comunicator.Name)
            {
                this.comunicator = comunicator;
                this.panel = panel;
                ImageWrapper iw = this.comunicator.Iw;
                Image = iw.Image;
                ImageDown = iw.RolloverImage;
                BorderSize = Constants.BORDER_SIZE;
            }



            #region gestione focus

            protected override void OnGotFocus(System.EventArgs e)
            {
                base.OnGotFocus(e);

                State state = State.getInstance();

                // State reports whether the communicator has one before it and one after it, and
                // the two answers choose the menu layout in changeMenu.
                bool isPrev = state.hasBefore(Comunicator);
                bool isSucc = state.hasAfter(Comunicator);
                panel.changeMenu(isPrev,isSucc);
            }

            #endregion

            #region gestione tasti
            protected override void OnKeyDown(KeyEventArgs e)
            {
                base.OnKeyDown(e);
                // Pressing Enter does the same as the run menu item.
                if (e.KeyCode == Keys.Enter)
                {
                    execute();
                }
            }
            #endregion


            #region run of comunicator
            /**
             * this method will show the command that that comunicator
             * has as default  
             */
            public override void execute()
            {
                // ci salviamo il comunicatore corrente
                State state = State.getInstance();
                state.SelectedComunicator = comunicator;
                GSMCRSMainForm.setMainPanel(State.getDevicePanel());
            }
            #endregion
        }
    }
}
