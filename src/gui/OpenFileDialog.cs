/*
 * Common dialog that forwards its work to a FileListDialog, which starts in My Documents with a
 * filter that matches all names. File name, filter, initial folder and title are read from or
 * written to that inner dialog.
 */
using System;
using System.Windows.Forms;

namespace CRS290NET.gui {
    public class OpenFileDialog : CommonDialog
    {
        private FileListDialog m_fl;
        private const int MaxPath=255;
        public OpenFileDialog()
        {
            m_fl = new FileListDialog();
            m_fl.InitialDirectory= Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            m_fl.Filter="*.*";		  
        }
        public DialogResult ShowDialog()
        {
            return m_fl.ShowDialog();
        }
        /// <summary>
        /// Restores the starting folder and filter, then refreshes the inner list so it shows them.
        /// </summary>
        public override void Reset()
        {
            m_fl.InitialDirectory= Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            m_fl.Filter="*.*";
            m_fl.RefreshList();
        }
        /// <summary>
        /// Reports success only when the inner dialog closes with OK.
        /// </summary>
        protected override bool RunDialog(IntPtr hwndOwner)
        {
            return m_fl.ShowDialog() == DialogResult.OK;
        }
        public string FileName
        {
            get { return m_fl.FileName;}
        }
        public string Filter
        {
            get{ return m_fl.Filter;} 
            set{m_fl.Filter =value;} 		
        }
        public string InitialDirectory
        {
            get{ return m_fl.InitialDirectory;} 
            set{m_fl.InitialDirectory=value;} 		
        }
        public string Title
        {
            // The title is the inner dialog's window text.
            get{ return m_fl.Text;} 
            set{m_fl.Text=value;}
        }
    }
}
