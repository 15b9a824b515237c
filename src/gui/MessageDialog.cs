/*
 * Shows modal error, info and confirmation dialogs through CustomDialog and turns the result into
 * a bool. Each method first disables the main form's input panel when it is enabled. Error and
 * confirmation play their sound before showing the dialog; info instead turns on the dialog's
 * timer.
 */
using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace CRS290NET.gui
{
    public class MessageDialog
    {
        private CustomDialog dialog;

        public static bool showError(String title, String errorMessage)
        {
            InputPanel ip = GSMCRSMainForm.Ip;
            if (ip != null && ip.Enabled)
            {
                ip.Enabled = false;
            }
            CustomDialog dialog = new CustomDialog();
            Utilities.playError();
            // True only for OK; any other result returns false.
            DialogResult result = dialog.showError(title, errorMessage);
            if (result == DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool showInfo(String title, String infoMessage)
        {
            InputPanel ip = GSMCRSMainForm.Ip;
            if (ip != null && ip.Enabled)
            {
                ip.Enabled = false;
            }
            CustomDialog dialog = new CustomDialog();
            // Only the info dialog sets the timer, and it plays no sound.
            dialog.HasTimer = true;
            DialogResult result = dialog.showInfo(title, infoMessage);
            if (result == DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool showConfirmation(String title, String confirmationMessage)
        {
            InputPanel ip = GSMCRSMainForm.Ip;
            if (ip != null && ip.Enabled)
            {
                ip.Enabled = false;
            }
            CustomDialog dialog = new CustomDialog();
            Utilities.playConfirm();
            DialogResult result = dialog.showConfirmation(title, confirmationMessage);
            // True only for Yes; No, or any other way the dialog closes, gives false.
            if (result == DialogResult.Yes)
            {
                return true;
            }
            else
            {
                return false;
            }
        }        
    }
}
