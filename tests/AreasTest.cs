/*
 * Checks the areas screen for a unit with two lights devices and one scenario device. open resets
 * State, adds and selects that unit, and creates the main form instance before any panel switch.
 */
using CRS290NET;
using CRS290NET.gui;
using CRS290NET.Properties;
using Xunit;

namespace CRS290NET.Tests
{
    public class AreasTest
    {
        private static Comunicator open()
        {
            State state = TestState.fresh();
            Comunicator unit = TestState.unit1942(TestState.device("Hall", "GR1", DeviceAreas.LIGHTS),
                TestState.device("Porch", "GR2", DeviceAreas.LIGHTS), TestState.device("Night", "SC1", DeviceAreas.SCENARI));
            state.addComunicator(unit);
            state.SelectedComunicator = unit;
            GSMCRSMainForm.getInstance();
            return unit;
        }

        [Fact]
        public void OneButtonPerAreaWithDevicesAndRunListsThem()
        {
            open();
            ShowAreasPanel panel = new ShowAreasPanel(true);
            var buttons = TestState.find<ShowAreasPanel.AreaButton>(panel);
            // Only the two areas that hold devices get buttons.
            Assert.Equal(2, buttons.Count);

            // The first button is the lights area, and running it fills the shown device list with
            // that area's two devices.
            buttons[0].execute();

            Assert.Equal(DeviceAreas.LIGHTS, State.getInstance().SelectedArea);
            Assert.IsType<ShowDevicesPanel>(TestState.shown());
            Assert.Equal(2, TestState.find<ShowDevicesPanel.DeviceButton>(TestState.shown()).Count);
        }

        [Fact]
        public void MenuOffersCreditRequestOnlyWithACreditNumber()
        {
            Comunicator unit = open();
            // Without a credit number, credit request is missing from the menu, while new device
            // is offered.
            Assert.DoesNotContain(Resources.creditRequest, TestState.menu(new ShowAreasPanel(true)));
            Assert.Contains(Resources.newDevice, TestState.menu(new ShowAreasPanel(true)));

            // Any credit number is enough to add credit request to a newly built screen.
            unit.CreditRequestPhoneNumber = "404";
            Assert.Contains(Resources.creditRequest, TestState.menu(new ShowAreasPanel(true)));
        }
    }
}
