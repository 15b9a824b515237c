using System;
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
        /// The panel the main form shows now.
        /// </summary>
        public static Control shown()
        {
            return GSMCRSMainForm.getInstance().Controls[0];
        }
    }
}
