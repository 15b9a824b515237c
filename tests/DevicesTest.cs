/*
 * Checks device lists, editors and code rules on 01942 and other models. Devices are attached to a
 * unit built by TestState, which is placed in State as the selected unit, area or device before a
 * panel is created, because the panels read that shared State when they are built. The tests cover
 * how many buttons and menu items appear, how many slots each model has, the default code and
 * section layout in the editor, and which GSM codes each model and area accept.
 */
using CRS290NET;
using CRS290NET.gui;
using CRS290NET.gui.controller;
using CRS290NET.Properties;
using Xunit;

namespace CRS290NET.Tests
{
    public class DevicesTest
    {
        [Fact]
        public void AlarmListShowsTheSectionsDeviceAndNoNewOneWhenFull()
        {
            State state = TestState.fresh();
            // The alarm and its sections device sit in two different areas, but both belong to the
            // alarm list.
            Comunicator unit = TestState.unit1942(TestState.device("Alarm", "SAI", DeviceAreas.SAI),
                TestState.device("Sections", "SAIPAR", DeviceAreas.SAI_PARTIALIZED));
            state.addComunicator(unit);
            state.SelectedComunicator = unit;
            state.SelectedArea = DeviceAreas.SAI;

            ShowDevicesPanel panel = new ShowDevicesPanel();

            // Two buttons appear, so the SAI_PARTIALIZED device is listed under SAI along with the
            // alarm.
            Assert.Equal(2, TestState.find<ShowDevicesPanel.DeviceButton>(panel).Count);
            // With both of these devices present, the list's menu leaves out the new-device item.
            Assert.DoesNotContain(Resources.newDevice, TestState.menu(panel));
        }

        [Fact]
        public void FocusedDeviceMenuOffersAddBookmarkOnlyWhenNotBookmarked()
        {
            State state = TestState.fresh();
            Comunicator unit = TestState.unit1942(TestState.device("Hall", "GR1", DeviceAreas.LIGHTS));
            unit.BookmarksEnabled = true;
            state.SelectedComunicator = unit;
            state.SelectedArea = DeviceAreas.LIGHTS;
            ShowDevicesPanel panel = new ShowDevicesPanel();

            // changeMenu rebuilds the menu; bookmarks are enabled on the unit and the device is
            // not yet bookmarked, so the add-bookmark item appears.
            panel.changeMenu(true);
            // The array checks both which items appear and their order.
            Assert.Equal(new[] { Resources.run, Resources.newDevice, Resources.editDevice, Resources.deleteDevice,
                Resources.addBookmark, Resources.setup, Resources.help }, TestState.menu(panel).ToArray());
            // With false, the menu is rebuilt without the add-bookmark item.
            panel.changeMenu(false);
            Assert.DoesNotContain(Resources.addBookmark, TestState.menu(panel));
        }

        [Fact]
        public void DeviceSlotsFollowTheModel()
        {
            Comunicator unit = Comunicator.getComunicator(ComunicatorTypes.COM_1913);
            // A 01913 takes one light; a second light is refused with false rather than an
            // exception.
            Assert.True(unit.addDevice(TestState.device("Light", "R1", DeviceAreas.LIGHTS)));
            Assert.False(unit.addDevice(TestState.device("Light2", "R1", DeviceAreas.LIGHTS)));
            // Once the light is added, CONFORT is the only area listed as available.
            Assert.Equal(new[] { DeviceAreas.CONFORT }, unit.getAvailableAreas().ToArray());
            // The TP model has no slots at all for alarm sections.
            Assert.Equal(0, Comunicator.getComunicator(ComunicatorTypes.COM_01941_TP).getMaxDevices(DeviceAreas.SAI_PARTIALIZED));
        }

        [Fact]
        public void NewDeviceEditorSuggestsTheModelsCode()
        {
            State state = TestState.fresh();
            Comunicator unit = TestState.unit1942();
            state.addComunicator(unit);
            state.SelectedComunicator = unit;

            EditDevicePanel panel = new EditDevicePanel(false);

            // The code box for a new device on a 01942 starts with the prefix GR, and the sections
            // panel stays hidden.
            Assert.Equal("GR", panel.GsmIdText.Text);
            Assert.False(panel.PartPanel.Visible);
        }

        [Fact]
        public void AlarmEditorIsTallEnoughForItsSections()
        {
            State state = TestState.fresh();
            Device alarm = TestState.device("Alarm", "SAI", DeviceAreas.SAI);
            Comunicator unit = TestState.unit1942(alarm, TestState.device("Sections", "SAIPAR", DeviceAreas.SAI_PARTIALIZED));
            state.SelectedComunicator = unit;
            state.SelectedDevice = alarm;

            EditDevicePanel panel = new EditDevicePanel();
            // PerformLayout runs the layout without showing the panel, so Bottom and Height are
            // final values when they are compared.
            panel.PerformLayout();

            Assert.True(panel.PartPanel.Visible);
            // The sections panel must fit wholly inside the editor's height.
            Assert.True(panel.PartPanel.Bottom <= panel.Height);
        }

        [Fact]
        public void SectionsDeviceLeftAloneIsNotEdited()
        {
            State state = TestState.fresh();
            Comunicator unit = TestState.unit1942(TestState.device("Sections", "SAIPAR", DeviceAreas.SAI_PARTIALIZED));
            state.addComunicator(unit);
            state.SelectedComunicator = unit;
            // The area is SAI although the device is SAI_PARTIALIZED, because sections are listed
            // under the alarm area.
            state.SelectedArea = DeviceAreas.SAI;
            GSMCRSMainForm form = GSMCRSMainForm.getInstance();
            // The form is shown because WinForms sets focus only on visible controls, and the test
            // needs the device button focused.
            form.Show();
            try
            {
                ShowDevicesPanel panel = new ShowDevicesPanel();
                GSMCRSMainForm.setMainPanel(panel);
                TestState.find<ShowDevicesPanel.DeviceButton>(panel)[0].Focus();
                // The edit item is found by its text, so a change in the menu's order does not
                // break the click.
                panel.getMenuPanel().MenuItems[0].MenuItems[TestState.menu(panel).IndexOf(Resources.editDevice)].PerformClick();

                // Editing a sections device on its own opens nothing, so the main form still shows
                // the same list panel.
                Assert.Same(panel, TestState.shown());
            }
            finally
            {
                // The main form is a single shared instance, so it is hidden again even when an
                // assertion fails.
                form.Hide();
            }
        }

        [Fact]
        public void NamedSectionsAreConfigured()
        {
            // A new Device supplies its default set of sections.
            PartializationPanel panel = new PartializationPanel(new Device().Partializations, true);
            var names = TestState.find<CustomTextBox>(panel);
            // Names are set by counting from the end of the text boxes found, at the last box and
            // the third from last.
            names[names.Count - 1].Text = "Garage";
            names[names.Count - 3].Text = "Hall";

            Partialization[] parts = panel.getPartializaions();

            // Only the two named sections come back configured; the last box found maps to section
            // 0 and the third from last to section 2.
            Assert.Equal(new[] { true, false, true, false, false, false, false, false, false },
                System.Array.ConvertAll(parts, p => p.Configured));
        }

        [Fact]
        public void GsmIdMustFitTheModelAndArea()
        {
            Comunicator c1942 = Comunicator.getComunicator(ComunicatorTypes.COM_1942);
            Comunicator tp = Comunicator.getComunicator(ComunicatorTypes.COM_01941_TP);
            Comunicator c1913 = Comunicator.getComunicator(ComunicatorTypes.COM_1913);
            // A 01942 accepts GR codes for lights, and GR3 passes; for the alarm it accepts
            // exactly SAI.
            ValidatorInputData.validateCode(c1942, DeviceAreas.LIGHTS, "GR3");
            ValidatorInputData.validateCode(c1942, DeviceAreas.SAI, "SAI");
            // The TP model accepts R2 and also GR8 for lights; a 01913 accepts R1.
            ValidatorInputData.validateCode(tp, DeviceAreas.LIGHTS, "R2");
            ValidatorInputData.validateCode(tp, DeviceAreas.LIGHTS, "GR8");
            ValidatorInputData.validateCode(c1913, DeviceAreas.LIGHTS, "R1");

            Assert.Equal(Resources.deviceCodeError,
                Assert.Throws<DeviceCodeException>(() => ValidatorInputData.validateCode(c1942, DeviceAreas.LIGHTS, "GR9")).Message);
            Assert.Throws<DeviceCodeException>(() => ValidatorInputData.validateCode(c1942, DeviceAreas.LIGHTS, "XY1"));
            Assert.Throws<DeviceCodeException>(() => ValidatorInputData.validateCode(c1942, DeviceAreas.LIGHTS, "GR0"));
            Assert.Throws<DeviceCodeException>(() => ValidatorInputData.validateCode(c1942, DeviceAreas.SAI, "SAI1"));
            // The TP refuses R3 and GR9, and a 01913 refuses R2.
            Assert.Throws<DeviceCodeException>(() => ValidatorInputData.validateCode(tp, DeviceAreas.LIGHTS, "R3"));
            Assert.Throws<DeviceCodeException>(() => ValidatorInputData.validateCode(tp, DeviceAreas.LIGHTS, "GR9"));
            Assert.Throws<DeviceCodeException>(() => ValidatorInputData.validateCode(c1913, DeviceAreas.LIGHTS, "R2"));
            // An empty code is refused.
            Assert.Throws<DeviceCodeException>(() => ValidatorInputData.validateCode(c1942, DeviceAreas.LIGHTS, ""));
        }
    }
}
