/*
 * Grid of selectable images for a communicator or a device, chosen by the id of the calling form.
 * Each image is a button that, when activated, hands its wrapper to the parent panel's updateIcon
 * and returns there. The menu can import a file image through the picture dialog or delete a file
 * image, and either action rebuilds the panel to show the new set. The delete item is added to the
 * menu only while a file image has focus.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CRS290NET.gui.controller;
using CRS290NET.Properties;
using Microsoft.WindowsMobile.Forms;

namespace CRS290NET.gui {
    public class ImagesManagerPanel : ApplicationPanel {
        private ApplicationPanel parentPanel;
        private MenuItem associateItem;
        private MenuItem deleteItem;
        private MenuItem exploreItem;
        private CustomGridPanel gridPanel;

        public ImagesManagerPanel(ApplicationPanel parentPanel)
            : base(CRS290NET.Properties.Resources.imagesManagerFormTitle, false, parentPanel) {
            this.parentPanel = parentPanel;
            removeSetupItem();
        }

        #region Override Methods

        /// <summary>
        /// Delete starts in the menu and is then shown or hidden by changeMenu as buttons gain
        /// focus.
        /// </summary>
        protected override void init() {
            associateItem = new MenuItem();
            associateItem.Text = CRS290NET.Properties.Resources.associateImage;
            associateItem.Click += new EventHandler(this.associateItem_Click);
            deleteItem = new MenuItem();
            deleteItem.Text = CRS290NET.Properties.Resources.delete;
            deleteItem.Click += new EventHandler(this.deleteItem_Click);
            exploreItem = new MenuItem();
            exploreItem.Text = CRS290NET.Properties.Resources.explore;
            exploreItem.Click += new EventHandler(this.exploreItem_Click);
            addMenuItem(associateItem);
            addMenuItem(deleteItem);
            addMenuItem(exploreItem);
        }

        /// <summary>
        /// For file images, delete is removed and added again between removing and restoring help,
        /// so it appears once and just before help. For other images, only delete is removed.
        /// Removing first keeps repeated focus changes from adding it twice.
        /// </summary>
        protected void changeMenu(Boolean file) {
            if (file) {
                removeHelpItem();
                removeMenuItem(deleteItem);
                addMenuItem(deleteItem);
                addHelpItem();
            } else {
                this.removeHelpItem();
                this.removeMenuItem(deleteItem);
                this.addHelpItem();
            }
        }

        protected override void execute() {
            try {
                List<ImageWrapper> imgs = null;
                // The communicator range of images is used only when called from the communicator
                // edit form; every other caller gets the device range.
                Boolean isComunicator = (this.ParentId == Constants.EDIT_COMUNICATOR_FORM);
                if (isComunicator) {
                    imgs = Utilities.getImageWrappers(Constants.INDEX_OF_COMMUNICATOR_IMAGES,
                                                          Constants.NUMBER_OF_COMMUNICATOR_IMAGES);
                } else {
                    imgs = Utilities.getImageWrappers(Constants.INDEX_OF_DEVICE_IMAGES,
                                                          Constants.NUMBER_OF_DEVICE_IMAGES);
                }
                // Rows are the image count divided by the column count, rounded up, with at least
                // one row. Twice the column count plus one image gives three rows, and zero images
                // still gives one.
                Int32 size = imgs.Count;
                Int32 rows = 0;
                if (size % Constants.IMAGES_MANAGER_GRID_COLS == 0) {
                    rows = size / Constants.IMAGES_MANAGER_GRID_COLS;
                } else {
                    rows = (size / Constants.IMAGES_MANAGER_GRID_COLS) + 1;
                }
                if (rows == 0) {
                    rows = 1;
                }

                gridPanel = new CustomGridPanel(rows, Constants.IMAGES_MANAGER_GRID_COLS);
                gridPanel.BackColor = Constants.BACKGROUD_COLOR_FORM;
                gridPanel.VerticalScrollEnable = true;

                ImageWrapperButton imgBtn;
                foreach (ImageWrapper iw in imgs) {
                    imgBtn = new ImageWrapperButton(iw, this);
                    gridPanel.addControl(imgBtn);
                }

                // When the grid is taller than the panel, the panel docks to the top and takes the
                // grid's height so the content can scroll. Otherwise it fills the space.
                if (Height < gridPanel.Height) {
                    this.Dock = DockStyle.Top;
                    Height = gridPanel.Height;
                }
                else {
                    this.Dock = DockStyle.Fill;

                }
                Controls.Add(gridPanel);
            } catch (Exception e) {
                String title = CRS290NET.Properties.Resources.loadImagesErrorTitle;
                MessageDialog.showError(title, e.Message);
                GSMCRSMainForm.setMainPanel(ParentPanel);
            }
        }

        public override Int16 getId() {
            return Constants.IMAGES_MANAGER_FORM;
        }

        #endregion

        #region Event Methods

        override public bool IsGridPanel {
            get {
                return true;
            }
        }

        /// <summary>
        /// Rows and Colls read the grid, which exists only after execute.
        /// </summary>
        public override int Colls {
            get {
                return gridPanel.Colls;
            }
        }

        public override int Rows {
            get {
                return gridPanel.Rows;
            }
        }

        override public Control PrevUpFocusedControl {
            get {
                return gridPanel.getPrevUpFocusedControl();
            }
        }

        override public Control PrevDownFocusedControl {
            get {
                return gridPanel.getPrevDownFocusedControl();
            }
        }

        protected override void back_Click(object sender, EventArgs e) {
            GSMCRSMainForm.setMainPanel(ParentPanel);
        }

        /// <summary>
        /// Acts on the focused button and, after confirmation, only on file images. A successful
        /// removal drops the icon from the parent and rebuilds this panel.
        /// </summary>
        protected void deleteItem_Click(object sender, EventArgs e) {
            String title = CRS290NET.Properties.Resources.deleteImageTitle;
            String message = CRS290NET.Properties.Resources.deleteImageText;
            ImageWrapperButton button = (ImageWrapperButton)gridPanel.getFocusedControl();
            if (MessageDialog.showConfirmation(title, message)) {
                ImageWrapper iw = button.Iw;
                if (iw != null && iw.isFile()) {
                    Boolean flag = false;

                    try {
                        flag = Utilities.removeFileImageWrapper(iw.Id);
                        if (flag) {
                            parentPanel.removeIcon(iw);
                            GSMCRSMainForm.setMainPanel(new ImagesManagerPanel(ParentPanel));
                        }
                    } catch (Exception e1) {
                        flag = false;
                        message = e1.Message;
                    }

                    // Reached when the removal returns false or throws.
                    if (!flag) {
                        title = CRS290NET.Properties.Resources.deleteErrorTitle;
                        MessageDialog.showError(title, message);
                    }
                }
            }
        }

        /// <summary>
        /// After OK, any non-empty chosen file is imported, and the panel is rebuilt so the new
        /// image appears. The dialog is disposed on both the OK and the cancel path. Import errors
        /// are shown with their message.
        /// </summary>
        protected void exploreItem_Click(Object sender, EventArgs e) {
                try {
                    SelectPictureDialog dialog = new SelectPictureDialog();
                    DialogResult result = dialog.ShowDialog();
                    if (result == DialogResult.OK) {
                        String fileName = dialog.FileName;
                        // The name is read first because it is needed after the dialog is
                        // disposed.
                        dialog.Dispose();
                        
                        if (fileName != null && fileName.Length > 0) {
                            Utilities.addFileImageWrapper(fileName);
                        }
                        GSMCRSMainForm.setMainPanel(new ImagesManagerPanel(ParentPanel));
                    } else {
                        dialog.Dispose();
                    }
                } catch (ImageImportException exeption) {
                    MessageDialog.showError(CRS290NET.Properties.Resources.importImageErrorTitle, exeption.Message);
                }
            }

        /// <summary>
        /// Does the same as pressing Enter on the focused image button.
        /// </summary>
        protected void associateItem_Click(object sender, EventArgs e) {
            ImageWrapperButton btn = (ImageWrapperButton)gridPanel.getFocusedControl();
            btn.execute();
        }

        #endregion

        #region Custom inner classes

        /// <summary>
        /// Grid button bound to one image wrapper and the owning panel, which gives it access to
        /// the parent panel on activation.
        /// </summary>
        public class ImageWrapperButton : CustomImageButton {

            private Int32 padding;
            private ImageWrapper iw;
            public ImageWrapper Iw {
                get { return iw; }
                set { iw = value; }
            }
            private ImagesManagerPanel panel;


            public ImageWrapperButton(ImageWrapper iw, ImagesManagerPanel panel)
                : base(iw.Image, iw.RolloverImage) {
                this.iw = iw;
                this.panel = panel;
                BorderSize = Constants.BORDER_SIZE;
                // The padding is five percent of the button width on every side.
                padding = (Int32)(Width * 0.05);
                setPadding(padding, padding, padding, padding);
            }

            protected override void OnGotFocus(EventArgs e) {
                base.OnGotFocus(e);
                // Updates the owning panel's menu so delete is offered only for file images.
                this.panel.changeMenu(iw.isFile());
            }

            protected override void OnKeyDown(KeyEventArgs e) {
                base.OnKeyDown(e);
                if (e.KeyCode == Keys.Enter) {
                    execute();
                }
            }

            /// <summary>
            /// Hands the chosen wrapper to the parent panel, then shows that panel again.
            /// </summary>
            public override void execute() {
                this.panel.parentPanel.updateIcon(iw);
                GSMCRSMainForm.setMainPanel(panel.parentPanel);
            }

        }



        #endregion


    }
}
