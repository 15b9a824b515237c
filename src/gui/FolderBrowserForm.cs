/*
 * Lets the user walk through folders and pick one. The list shows the subfolders of SelectedPath,
 * and only the SelectedPath setter refreshes the list and the title. Opening a folder, going up
 * and Reset therefore all work by assigning SelectedPath. On OK the caller reads the chosen folder
 * from SelectedPath. The constructor starts the form in the user's Documents folder through Reset.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using CRS290NET.Properties;

namespace CRS290NET.gui
{
    /// <summary>
    /// Lists the folders of SelectedPath; Enter on one goes into it, up goes to the parent, ok
    /// closes with OK on the folder shown and cancel closes with Cancel.
    /// </summary>
    public class FolderBrowserForm : Form
    {
        private ListBox folders;
        private MenuItem okItem;
        private MenuItem upItem;
        private MenuItem cancelItem;
        /// <summary>
        /// The full path of the folder being shown. It is the value returned on OK, and it is
        /// joined with list entries when a folder is opened.
        /// </summary>
        private string selectedPath;

        public FolderBrowserForm()
        {
            this.BackColor = Color.Black;

            this.okItem = new MenuItem();
            this.okItem.Text = Resources.ok;
            this.okItem.Click += new EventHandler(okItem_Click);
            this.upItem = new MenuItem();
            this.upItem.Text = Resources.up;
            this.upItem.Click += new EventHandler(upItem_Click);
            this.cancelItem = new MenuItem();
            this.cancelItem.Text = Resources.cancel;
            this.cancelItem.Click += new EventHandler(cancelItem_Click);
            this.Menu = new MainMenu();
            this.Menu.MenuItems.Add(okItem);
            this.Menu.MenuItems.Add(upItem);
            this.Menu.MenuItems.Add(cancelItem);

            this.folders = new ListBox();
            this.folders.Font = Constants.LABEL_FONT;
            this.folders.BackColor = Constants.FIELD_BACKGROUND_FOCUSED;
            this.folders.ForeColor = Color.Black;
            this.folders.Dock = DockStyle.Fill;
            // A double click or Enter opens the selected folder instead of accepting it; only the
            // ok item closes the form.
            this.folders.DoubleClick += new EventHandler(folders_Open);
            this.folders.KeyDown += new KeyEventHandler(folders_KeyDown);
            this.Controls.Add(this.folders);

            // This must run after the list box is created, because the SelectedPath setter clears
            // and refills that list.
            Reset();
        }

        /// <summary>
        /// Setting it shows the folders of the new path.
        /// </summary>
        public string SelectedPath
        {
            get { return selectedPath; }
            set
            {
                selectedPath = value;
                // The full path goes into the window title, because the list shows only the last
                // part of each name.
                this.Text = selectedPath;
                folders.Items.Clear();
                // A path that does not exist is still stored and shown in the title, but its list
                // stays empty, and ok would return it.
                if (Directory.Exists(selectedPath))
                {
                    string[] names = Directory.GetDirectories(selectedPath);
                    // The full paths share the same parent prefix, so sorting them orders the
                    // folders by name.
                    Array.Sort(names);
                    foreach (string name in names)
                    {
                        // Only the last path segment is shown. The setter selects no entry, so the
                        // user must move to an entry before Enter can open it.
                        folders.Items.Add(Path.GetFileName(name));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the form to the user's Documents folder. The constructor uses it, and a reused
        /// form can be reset the same way.
        /// </summary>
        public void Reset()
        {
            SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        private void folders_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                folders_Open(sender, e);
            }
        }

        private void folders_Open(object sender, EventArgs e)
        {
            // With nothing selected, for example right after the list is reloaded, opening does
            // nothing.
            if (folders.SelectedItem != null)
            {
                // For example, "C:\Docs" with the entry "Photos" becomes "C:\Docs\Photos", and the
                // list then shows the folders inside Photos.
                SelectedPath = Path.Combine(selectedPath, (string)folders.SelectedItem);
            }
        }

        private void upItem_Click(object sender, EventArgs e)
        {
            // GetParent returns null for a root such as "C:\", so up does nothing there.
            DirectoryInfo parent = Directory.GetParent(selectedPath);
            if (parent != null)
            {
                SelectedPath = parent.FullName;
            }
        }

        public void okItem_Click(object sender, EventArgs e)
        {
            // Ok returns the folder being shown, not the list entry that is highlighted.
            DialogResult = DialogResult.OK;
        }

        public void cancelItem_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
