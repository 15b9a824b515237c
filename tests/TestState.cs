using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CRS290NET;
using CRS290NET.gui;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CRS290NET.Tests
{
    /// <summary>
    /// Helpers the tests share: a fresh State with no state.xml, a 01942 unit and the SMS lines
    /// the stand-in writes to standard output.
    /// </summary>
    static class TestState
    {
        public static State fresh()
        {
            File.Delete(Utilities.SERIALIZATION_FILE);
            State.init();
            State.FirstRun = false;
            return State.getInstance();
        }

        public static Comunicator unit1942(params Device[] devices)
        {
            Comunicator comunicator = Comunicator.getComunicator(ComunicatorTypes.COM_1942);
            comunicator.Name = "House";
            comunicator.PhoneNumber = "3331234567";
            comunicator.Password = "1234";
            comunicator.Language = ComunicatorLanguages.EN;
            foreach (Device device in devices)
            {
                comunicator.addDevice(device);
            }
            return comunicator;
        }

        public static Device device(string name, string code, DeviceAreas area)
        {
            Device device = new Device();
            device.Name = name;
            device.Code = code;
            device.Area = area;
            return device;
        }

        /// <summary>
        /// What action writes to standard output.
        /// </summary>
        public static string output(Action action)
        {
            TextWriter old = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(old);
            }
            return writer.ToString();
        }

        /// <summary>
        /// Every control of type T under root, in the order of the control tree.
        /// </summary>
        public static List<T> find<T>(Control root) where T : Control
        {
            List<T> result = new List<T>();
            foreach (Control c in root.Controls)
            {
                if (c is T)
                {
                    result.Add((T)c);
                }
                result.AddRange(find<T>(c));
            }
            return result;
        }

        /// <summary>
        /// The texts of the items in a panel's menu.
        /// </summary>
        public static List<string> menu(ApplicationPanel panel)
        {
            List<string> result = new List<string>();
            foreach (MenuItem item in panel.getMenuPanel().MenuItems[0].MenuItems)
            {
                result.Add(item.Text);
            }
            return result;
        }

        /// <summary>
        /// The text of the dialog that action opens, which is then answered with No.
        /// </summary>
        public static string dialogText(Action action)
        {
            string text = null;
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is CustomDialog)
                    {
                        timer.Stop();
                        text = find<Label>(form)[1].Text;
                        form.DialogResult = DialogResult.No;
                        break;
                    }
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            return text;
        }

        /// <summary>
        /// The panel the main form shows now.
        /// </summary>
        public static Control shown()
        {
            return GSMCRSMainForm.getInstance().Controls[0];
        }
    }
}
