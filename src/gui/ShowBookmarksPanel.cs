/*
 * Shows the selected unit's bookmarked devices and lets the user run, unbookmark and reorder them.
 * execute sizes the grid from the number of bookmarks. Each BookmarkButton calls changeMenu when
 * it gets focus, so Move before and Move after are offered only where the focused device can move.
 * Removing or moving a bookmark changes the selected Comunicator, stores State, and then rebuilds
 * the screen with a new ShowBookmarksPanel that keeps HasExitCommand. Once the last bookmark is
 * removed, the areas screen is shown instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CRS290NET.gui
{
    /// <summary>
    /// Grid of the selected unit's bookmarked devices in bookmark order; Run acts as in the device
    /// list.
    /// </summary>
    public class ShowBookmarksPanel : ApplicationPanel
    {
        private MenuItem runItem;
        private MenuItem removeBookmarkItem;
        /// <summary>
        /// The two move items are created in init but not added there; changeMenu adds them when a
        /// button gets focus.
        /// </summary>
        private MenuItem moveBeforeItem;
        private MenuItem moveAfterItem;
        /// <summary>
        /// Added in init, then removed and added again by changeMenu so it comes after the move
        /// items.
        /// </summary>
        private MenuItem showAreasItem;

        /// <summary>
        /// Created in execute; the command handlers and grid properties read it.
        /// </summary>
        private CustomGridPanel gridPanel;

        /// <summary>
        /// unique is the exit flag: the only unit exits, otherwise back returns to the unit list.
        /// </summary>
        public ShowBookmarksPanel(bool unique) :
            base(CRS290NET.Properties.Resources.showBookmarkTitle, unique, Constants.NO_PARENT)
        {
            Dock = DockStyle.Fill;
        }

        #region implementation methods
        protected override void init()
        {
            runItem = new MenuItem();
            runItem.Text = CRS290NET.Properties.Resources.run;
            runItem.Click += new EventHandler(runItem_Click);
            addMenuItem(runItem);

            removeBookmarkItem = new MenuItem();
            removeBookmarkItem.Text = CRS290NET.Properties.Resources.removeBookmark;
            removeBookmarkItem.Click += new EventHandler(removeBookmarkItem_Click);
            addMenuItem(removeBookmarkItem);

            moveBeforeItem = new MenuItem();
            moveBeforeItem.Text = CRS290NET.Properties.Resources.moveBefore;
            moveBeforeItem.Click += new EventHandler(moveBeforeItem_Click);

            moveAfterItem = new MenuItem();
            moveAfterItem.Text = CRS290NET.Properties.Resources.moveAfter;
            moveAfterItem.Click += new EventHandler(moveAfterItem_Click);

            showAreasItem = new MenuItem();
            showAreasItem.Text = CRS290NET.Properties.Resources.showAreas;
            showAreasItem.Click += new EventHandler(showAreasItem_Click);
            addMenuItem(showAreasItem);
        }

        protected override void execute()
        {
            List<Device> bookmarked = State.getInstance().SelectedComunicator.getBookmarkedDevices();
            int cols = Constants.SHOW_BOOKMARKED_GRID_COLS;
            // This is ceiling division. For example, 7 bookmarks in 3 columns give (7 + 2) / 3 = 3
            // rows, and no bookmarks still give 1 row.
            int rows = Math.Max(1, (bookmarked.Count + cols - 1) / cols);

            gridPanel = new CustomGridPanel(rows, cols);
            gridPanel.BackColor = Constants.BACKGROUD_COLOR_FORM;

            // Buttons follow getBookmarkedDevices order, which moveUpBookmarked and
            // moveDownBookmarked change; BookmarksTest shows this order skips devices that are not
            // bookmarked.
            foreach (Device device in bookmarked)
            {
                // The panel is passed in so the button can call changeMenu and getId.
                gridPanel.addControl(new BookmarkButton(device, this));
            }

            Controls.Add(gridPanel);
        }

        public override short getId() { return Constants.SHOW_BOOKMARKED_FORM; }

        #endregion

        #region change menu item

        /// <summary>
        /// Offers Move before and Move after as the focused device allows, keeping Show areas,
        /// setup and help last.
        /// </summary>
        protected void changeMenu(bool isPrev, bool isSucc)
        {
            // Setup and help are taken off and added back last. Removing the move items first
            // keeps them from being added twice as focus moves between buttons.
            removeSetupItem();
            removeHelpItem();
            this.removeMenuItem(moveBeforeItem);
            this.removeMenuItem(moveAfterItem);
            this.removeMenuItem(showAreasItem);
            if (isPrev)
            {
                this.addMenuItem(moveBeforeItem);
            }
            if (isSucc)
            {
                this.addMenuItem(moveAfterItem);
            }
            this.addMenuItem(showAreasItem);
            addSetupItem();
            addHelpItem();
        }
        #endregion

        #region gestione comandi

        private void runItem_Click(object sender, EventArgs e)
        {
            // Every grid control is a BookmarkButton; nothing runs when no button has focus.
            BookmarkButton button = (BookmarkButton)gridPanel.getFocusedControl();

            if (button != null)
            {
                button.execute();
            }
        }

        /// <summary>
        /// With no bookmark left the unit's areas open.
        /// </summary>
        private void removeBookmarkItem_Click(object sender, EventArgs e)
        {
            BookmarkButton button = (BookmarkButton)gridPanel.getFocusedControl();

            if (button != null)
            {
                String title = CRS290NET.Properties.Resources.removeDevBookmarkTitle;
                String text = CRS290NET.Properties.Resources.removeDevBookmarkText;
                // The bookmark is changed only if the user confirms.
                if (MessageDialog.showConfirmation(title, text))
                {
                    State state = State.getInstance();
                    button.Device.Bookmarked = false;
                    // Clearing the flag only changes the in-memory device; store persists it
                    // before the next screen is built.
                    state.store();
                    // The count after removal decides the next screen; with none left, the areas
                    // screen replaces this one.
                    if (state.SelectedComunicator.countBookmarkedDevices() > 0)
                    {
                        GSMCRSMainForm.setMainPanel(new ShowBookmarksPanel(HasExitCommand));
                    }
                    else
                    {
                        GSMCRSMainForm.setMainPanel(new ShowAreasPanel(HasExitCommand));
                    }
                }
            }
        }

        private void moveBeforeItem_Click(object sender, EventArgs e)
        {
            BookmarkButton button = (BookmarkButton)gridPanel.getFocusedControl();

            if (button != null)
            {
                State state = State.getInstance();
                // Moves the device one place earlier in the unit's bookmark order, then stores the
                // new order.
                state.SelectedComunicator.moveUpBookmarked(button.Device);
                state.store();
                // A fresh panel rebuilds the grid in the new order, so the menu also reflects the
                // new positions.
                GSMCRSMainForm.setMainPanel(new ShowBookmarksPanel(HasExitCommand));
            }
        }

        private void moveAfterItem_Click(object sender, EventArgs e)
        {
            BookmarkButton button = (BookmarkButton)gridPanel.getFocusedControl();

            if (button != null)
            {
                State state = State.getInstance();
                // Moves the device one place later; BookmarksTest shows this swaps it with the
                // next bookmark.
                state.SelectedComunicator.moveDownBookmarked(button.Device);
                state.store();
                GSMCRSMainForm.setMainPanel(new ShowBookmarksPanel(HasExitCommand));
            }
        }

        private void showAreasItem_Click(object sender, EventArgs e)
        {
            GSMCRSMainForm.setMainPanel(new ShowAreasPanel(HasExitCommand));
        }

        protected override void back_Click(object sender, EventArgs e)
        {
            // Back goes to the communicator panel from State, like on the areas screen.
            GSMCRSMainForm.setMainPanel(State.getComunicatorPanel());
        }

        #endregion

        #region proprieta
        public override bool IsGridPanel { get { return true; } }

        /// <summary>
        /// Grid navigation reads its column count, row count and previous focus targets from
        /// gridPanel.
        /// </summary>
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
        /// Button of one bookmarked device; focus refreshes the move items.
        /// </summary>
        public class BookmarkButton : CustomImageButton
        {
            private Device device;

            /// <summary>
            /// The owning screen, used to update its menu and to pass its id when the button runs.
            /// </summary>
            private ShowBookmarksPanel panel;

            public Device Device
            {
                get { return device; }
            }

            public BookmarkButton(Device device, ShowBookmarksPanel panel) : base(device.Name)
            {
                this.device = device;
                this.panel = panel;
                // The device's own ImageWrapper supplies both the normal and the pressed image.
                ImageWrapper iw = this.device.Iw;
                Image = iw.Image;
                ImageDown = iw.RolloverImage;
                BorderSize = Constants.BORDER_SIZE;
            }

            protected override void OnGotFocus(System.EventArgs e)
            {
                base.OnGotFocus(e);

                Comunicator comunicator = State.getInstance().SelectedComunicator;
                // The first bookmark cannot move up, so it gets no Move before; BookmarksTest
                // shows that canMoveUpBookmarked is false for the first one.
                panel.changeMenu(comunicator.canMoveUpBookmarked(device), comunicator.canMoveDownBookmarked(device));
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                base.OnKeyDown(e);
                if (e.KeyCode == Keys.Enter)
                {
                    execute();
                }
            }

            public override void execute()
            {
                // Uses the device list's shared run logic and passes this screen's id,
                // SHOW_BOOKMARKED_FORM.
                ShowDevicesPanel.DeviceButton.execute(device, panel.getId());
            }
        }
    }
}
