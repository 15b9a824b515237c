/*
 * Checks startup. A stored state reads back with its unit and device, a missing state file starts
 * the first run on the language screen, and a corrupt file is treated as a first run and then
 * overwritten by the next store.
 */
using CRS290NET;
using CRS290NET.gui;
using Xunit;

namespace CRS290NET.Tests
{
    public class StartTest
    {
        [Fact]
        public void StoredStateReadsBackWithItsUnitAndDevice()
        {
            State state = TestState.fresh();
            state.addComunicator(TestState.unit1942(TestState.device("Hall", "GR1", DeviceAreas.LIGHTS)));
            // store() writes the file that readFromFile() then reads into a separate State object.
            state.store();

            State read = Utilities.readFromFile();

            Comunicator unit = Assert.Single(read.Comunicators);
            // The concrete Comunicator1942 type survives the round trip, not only the base type.
            Assert.IsType<Comunicator1942>(unit);
            Assert.Equal("House", unit.Name);
            Assert.Equal("1234", unit.Password);
            Device device = Assert.Single(unit.Devices);
            Assert.Equal("GR1", device.Code);
            Assert.Equal(DeviceAreas.LIGHTS, device.Area);
        }

        [Fact]
        public void FirstRunOpensTheLanguageScreen()
        {
            // With no state file, init() takes the first-run path.
            System.IO.File.Delete(Utilities.SERIALIZATION_FILE);
            State.init();

            Assert.True(State.FirstRun);
            Assert.IsType<LanguageApplicationPanel>(State.getComunicatorPanel());
            // FirstRun is cleared again because it is static and would affect later tests.
            State.FirstRun = false;
        }

        [Fact]
        public void CorruptStateFileStartsAfreshAndIsWrittenOver()
        {
            // Text that cannot be read as a state makes init() start over as on a first run,
            // rather than fail.
            System.IO.File.WriteAllText(Utilities.SERIALIZATION_FILE, "not a state");
            State.init();
            Assert.True(State.FirstRun);
            State.FirstRun = false;

            State.getInstance().addComunicator(TestState.unit1942());
            // The next store() replaces the corrupt file, so the file reads back again.
            State.getInstance().store();

            Assert.Equal("House", Assert.Single(Utilities.readFromFile().Comunicators).Name);
        }
    }
}
