/*
 * Adapts a FolderBrowserForm to the CommonDialog interface: ShowDialog, Reset and SelectedPath
 * forward to the form, and RunDialog reports true only when the form closes with OK.
 */
using System;
using System.Windows.Forms;

namespace CRS290NET.gui
{
	public class FolderBrowserDialog : System.Windows.Forms.CommonDialog {
			
		private FolderBrowserForm m_dialog;

		public FolderBrowserDialog() : base() {
			m_dialog = new FolderBrowserForm();
		}

		public DialogResult ShowDialog() {
			return m_dialog.ShowDialog(); 
		}

		public override void Reset() {
			m_dialog.Reset(); 
		}

		protected override bool RunDialog(IntPtr hwndOwner) {
			return m_dialog.ShowDialog() == DialogResult.OK;
		}

		public string SelectedPath {
			get {
				return m_dialog.SelectedPath; 
			}
			set {
				m_dialog.SelectedPath = value; 
			}
		}

		protected override void Dispose(bool disposing) {
			// Errors while disposing the form are ignored so that base disposal still runs.
			try {
				if (disposing)
					m_dialog.Dispose();
			} catch (Exception) {
			}
			base.Dispose(disposing);
		}
	}
}
