/*
 * Checks the SMS texts that commands compose. Commands are taken from CommandStorage for the
 * unit's model, language and area, either from the panel buttons or by name through find.
 * Utilities.composeSMS then joins the unit's code, the device code, the command text and any
 * values with dots. The tests also cover the bounds that ValidatorInputData sets on temperatures
 * and hours.
 */
using System.Collections.Generic;
using CRS290NET;
using CRS290NET.gui;
using CRS290NET.gui.controller;
using Xunit;

namespace CRS290NET.Tests
{
    public class SendTest
    {
        private static Command find(Comunicator unit, DeviceAreas area, string name)
        {
            // List.Find returns null when no command has that name.
            return CommandStorage.getCommands(unit.getType(), unit.Language, area).Find(c => c.Name == name);
        }

        [Fact]
        public void DeviceCommandsScreenComposesPasswordCodeText()
        {
            State state = TestState.fresh();
            Device hall = TestState.device("Hall", "GR1", DeviceAreas.LIGHTS);
            Comunicator unit = TestState.unit1942(hall);
            state.addComunicator(unit);
            state.SelectedComunicator = unit;
            state.SelectedDevice = hall;

            // The buttons are returned in the control tree's order, so the SMS texts follow the
            // order in which the screen lays them out.
            var buttons = TestState.find<ShowCommandsPanel.CommandButton>(new ShowCommandsPanel(Constants.SHOW_DEVICES_FORM));
            List<string> sms = buttons.ConvertAll(b => Utilities.composeSMS(unit, b.getCommand(), hall));

            // Each text is the unit code 1234, then the device code GR1, then the command text,
            // all joined by dots.
            Assert.Equal(new[] { "1234.GR1.STATUS", "1234.GR1.ON", "1234.GR1.OFF" }, sms.ToArray());
        }

        [Fact]
        public void ComfortValuesAreCheckedAndSentInOrder()
        {
            TestState.fresh();
            Comunicator unit = TestState.unit1942();
            Device room = TestState.device("Room", "C1", DeviceAreas.CONFORT);
            ValidatorInputData.validateTemperature("0");
            ValidatorInputData.validateTemperature("40");
            // A decimal point and a decimal comma are both accepted.
            ValidatorInputData.validateTemperature("21.5");
            ValidatorInputData.validateTemperature("21,5");
            ValidatorInputData.validateHours("1");
            ValidatorInputData.validateHours("99");
            // Temperatures outside 0 to 40, with two decimals, or with letters are refused.
            foreach (string bad in new[] { "", "40.1", "-1", "21.55", "warm" })
                Assert.Throws<TemperatureException>(() => ValidatorInputData.validateTemperature(bad));
            // Hours must be a whole number from 1 to 99; a value too large for an int is refused
            // too.
            foreach (string bad in new[] { "", "0", "100", "2.5", "99999999999" })
                Assert.Throws<HoursException>(() => ValidatorInputData.validateHours(bad));

            Command timed = find(unit, DeviceAreas.CONFORT, Constants.TIMED_MANUAL_COMMAND_NAME);
            // The values follow the command text in list order, and the comma in 21,5 is sent
            // exactly as typed.
            Assert.Equal("1234.C1.TIMEDMAN.21,5.3", Utilities.composeSMS(unit, timed, room, new List<string> { "21,5", "3" }));
        }

        [Fact]
        public void CompositeCommandHandsEachPartItsValues()
        {
            TestState.fresh();
            Comunicator unit = TestState.unit1942();
            Device room = TestState.device("Room", "C1", DeviceAreas.CONFORT);
            Command temperatures = find(unit, DeviceAreas.CONFORT, Constants.TEMPERATURES_COMMAND_NAME);

            // A composite command splits its three values across its three parts.
            string sms = Utilities.composeSMS(unit, temperatures, room, new List<string> { "18", "20", "22" });

            Assert.Equal(3, temperatures.getParameters().Count);
            // Three parts joined by slashes: the first starts with the unit and device codes, and
            // the last ends with the last value.
            Assert.Equal(3, sms.Split('/').Length);
            Assert.StartsWith("1234.C1.", sms);
            Assert.EndsWith(".22", sms);
        }

        [Fact]
        public void ScenarioSendsItsFirstCommand()
        {
            TestState.fresh();
            Comunicator unit = TestState.unit1942();
            Device night = TestState.device("Night", "SC1", DeviceAreas.SCENARI);

            // A scenario sends the first command in its area's list.
            Command first = CommandStorage.getCommands(unit.getType(), unit.Language, DeviceAreas.SCENARI)[0];

            Assert.Equal("1234.SC1.ON", Utilities.composeSMS(unit, first, night));
        }

        [Fact]
        public void AlarmSectionsSendTheTickedNumbers()
        {
            State state = TestState.fresh();
            Device sections = TestState.device("Sections", "SAIPAR", DeviceAreas.SAI_PARTIALIZED);
            // Sections 0 and 2 are marked configured, and only these are shown.
            sections.Partializations[0].Configured = true;
            sections.Partializations[2].Configured = true;
            Comunicator unit = TestState.unit1942(sections);
            state.SelectedComunicator = unit;
            state.SelectedDevice = sections;

            ShowPartializationsPanel panel = new ShowPartializationsPanel(Constants.SHOW_DEVICES_FORM);
            var ticks = TestState.find<PartializationPanel>(panel)[0].Controls;
            // There is one tick per configured section.
            Assert.Equal(2, ticks.Count);
            Command on = TestState.find<ShowPartializationsPanel.CommandButton>(panel)[0].getCommand();

            // The value is passed in directly, so this checks how composeSMS appends it after ON.
            Assert.Equal("1234.SAIPAR.ON.13", Utilities.composeSMS(unit, on, sections, new List<string> { "13" }));
        }

        [Fact]
        public void CreditRequestIsTheUnitsSimCommand()
        {
            TestState.fresh();
            Comunicator unit = TestState.unit1942();
            Command credit = find(unit, DeviceAreas.SIM, Constants.CREDIT_REQUEST_COMMAND_NAME);

            // The credit request has no device, so only the unit code and SIMCREDIT are sent.
            Assert.Equal("1234.SIMCREDIT", Utilities.composeSMS(unit, credit));
        }
    }
}
