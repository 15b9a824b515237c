/*
 * Starts the application: creates the shared State, plays the start sound, shows the splash dialog
 * modally, then runs the main form with the communicator panel shown.
 */
using System;
using System.Windows.Forms;

using CRS290NET.gui;

namespace CRS290NET
{
    public static class Program
    {
        [MTAThread]
        static void Main()
        {
            State st = State.getInstance();
            Utilities.playStart();
            SplashForm sp = new SplashForm();
            sp.ShowDialog();
            GSMCRSMainForm crsForm = GSMCRSMainForm.getInstance();           
            GSMCRSMainForm.setMainPanel(State.getComunicatorPanel());
            Application.Run(crsForm);
        }       
    }
}
