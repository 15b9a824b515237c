/*
 * Lets the user pick one file from a single folder and returns the file's full path. Files whose
 * names match the Filter pattern are listed by name only. OnLoad fills the list through
 * RefreshList, so InitialDirectory and Filter must be set before the dialog is shown, or
 * RefreshList must be called again after they change. The ok menu item, a double click and Enter
 * all go through okItem_Click, which joins the folder with the chosen name, stores the result in
 * FileName and sets DialogResult. Cancel only sets DialogResult.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using CRS290NET.Properties;

namespace CRS290NET.gui
{
    /// <summary>
    /// Lists the files of InitialDirectory that match Filter; ok on a chosen file closes it with
    /// OK and FileName set to the file's full path, cancel closes it with Cancel.
    /// </summary>
    public class FileListDialog : Form
    {
        private ListBox files;
        private MenuItem okItem;
        private MenuItem cancelItem;
        /// <summary>
        /// The dialog starts in the user's Documents folder until InitialDirectory is set.
        /// </summary>
        private string initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        /// <summary>
        /// Passed unchanged to Directory.GetFiles as its search pattern, so "*.*" lists every file.
        /// </summary>
        private string filter = "*.*";
        /// <summary>
        /// Set only by okItem_Click, so it stays null on a fresh dialog until a file is accepted,
        /// and a cancel leaves it as it was.
        /// </summary>
        private string fileName;

        public FileListDialog()
        {
            this.Text = Resources.explorerTitle;
            this.BackColor = Color.Black;

            this.okItem = new MenuItem();
            this.okItem.Text = Resources.ok;
            this.okItem.Click += new EventHandler(okItem_Click);
            this.cancelItem = new MenuItem();
            this.cancelItem.Text = Resources.cancel;
            this.cancelItem.Click += new EventHandler(cancelItem_Click);
            this.Menu = new MainMenu();
            this.Menu.MenuItems.Add(okItem);
            this.Menu.MenuItems.Add(cancelItem);

            this.files = new ListBox();
            this.files.Font = Constants.LABEL_FONT;
            this.files.BackColor = Constants.FIELD_BACKGROUND_FOCUSED;
            this.files.ForeColor = Color.Black;
            this.files.Dock = DockStyle.Fill;
            // A double click uses the ok handler, so it has the same guard against an empty
            // selection.
            this.files.DoubleClick += new EventHandler(okItem_Click);
            this.files.KeyDown += new KeyEventHandler(files_KeyDown);
            this.Controls.Add(this.files);
        }

        public string InitialDirectory
        {
            get { return initialDirectory; }
            set { initialDirectory = value; }
        }

        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        public string FileName
        {
            get { return fileName; }
        }

        /// <summary>
        /// Reloads the names of the matching files, sorted; a missing folder gives an empty list.
        /// </summary>
        public void RefreshList()
        {
            files.Items.Clear();
            if (Directory.Exists(initialDirectory))
            {
                // GetFiles returns full paths that all share the same folder prefix, so sorting
                // them orders the entries by file name.
                string[] names = Directory.GetFiles(initialDirectory, filter);
                Array.Sort(names);
                foreach (string name in names)
                {
                    // Only the bare name is shown; okItem_Click joins it back onto
                    // initialDirectory, so the list must be refreshed whenever the folder changes.
                    files.Items.Add(Path.GetFileName(name));
                }
            }
            if (files.Items.Count > 0)
            {
                // Preselecting the first file lets Enter or ok accept at once; an empty list has
                // no selection, so ok does nothing.
                files.SelectedIndex = 0;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // The list is filled before base.OnLoad raises the Load event, so Load handlers
            // already see the files.
            RefreshList();
            base.OnLoad(e);
        }

        private void files_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                okItem_Click(sender, e);
            }
        }

        /// <summary>
        /// Nothing happens while no file is chosen.
        /// </summary>
        public void okItem_Click(object sender, EventArgs e)
        {
            if (files.SelectedItem != null)
            {
                // For example, folder "C:\Docs" and the entry "a.txt" give "C:\Docs\a.txt".
                fileName = Path.Combine(initialDirectory, (string)files.SelectedItem);
                // Setting DialogResult on a modal form closes it and makes ShowDialog return that
                // value.
                DialogResult = DialogResult.OK;
            }
        }

        public void cancelItem_Click(object sender, EventArgs e)
        {
            // FileName is not touched here, so callers must check the dialog result before reading
            // it.
            DialogResult = DialogResult.Cancel;
        }
    }
}
