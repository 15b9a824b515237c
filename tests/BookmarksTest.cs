/*
 * Checks which screen a unit opens on and the order of its bookmarks. open resets State, adds a
 * unit with the given devices and bookmarks setting, and selects that unit.
 */
using CRS290NET;
using CRS290NET.gui;
using Xunit;

namespace CRS290NET.Tests
{
    public class BookmarksTest
    {
        private static Comunicator open(bool bookmarks, params Device[] devices)
        {
            State state = TestState.fresh();
            Comunicator unit = TestState.unit1942(devices);
            unit.BookmarksEnabled = bookmarks;
            state.addComunicator(unit);
            state.SelectedComunicator = unit;
            return unit;
        }

        [Fact]
        public void UnitOpensOnBookmarksAreasOrTheDeviceEditor()
        {
            Device hall = TestState.device("Hall", "GR1", DeviceAreas.LIGHTS);
            open(true, hall);
            // With bookmarks enabled but none set, the unit opens on its areas.
            Assert.IsType<ShowAreasPanel>(State.getDevicePanel());

            // getDevicePanel looks at the devices each time it is called, so bookmarking
            // afterwards changes its choice.
            hall.Bookmarked = true;
            Assert.IsType<ShowBookmarksPanel>(State.getDevicePanel());

            // With bookmarks disabled, the areas screen wins even though a device is bookmarked.
            open(false, hall);
            Assert.IsType<ShowAreasPanel>(State.getDevicePanel());

            // A unit with no devices opens the device editor.
            open(true);
            Assert.IsType<EditDevicePanel>(State.getDevicePanel());
        }

        [Fact]
        public void MoveAfterSwapsTheBookmarksAndTheOrderIsStored()
        {
            Device hall = TestState.device("Hall", "GR1", DeviceAreas.LIGHTS);
            Device porch = TestState.device("Porch", "GR2", DeviceAreas.LIGHTS);
            Device night = TestState.device("Night", "SC1", DeviceAreas.SCENARI);
            hall.Bookmarked = true;
            porch.Bookmarked = true;
            // Night sits between the two but is not bookmarked, so the grid shows only Hall and
            // Porch, in device order.
            Comunicator unit = open(true, hall, night, porch);
            var buttons = TestState.find<ShowBookmarksPanel.BookmarkButton>(new ShowBookmarksPanel(true));
            Assert.Equal(new[] { hall, porch }, buttons.ConvertAll(b => b.Device).ToArray());
            Assert.False(unit.canMoveUpBookmarked(hall));
            Assert.True(unit.canMoveDownBookmarked(hall));

            unit.moveDownBookmarked(hall);
            // The state is stored and then read back with readFromFile, so the assertion checks
            // the persisted order, not the in-memory one.
            State.getInstance().store();

            Assert.Equal(new[] { "Porch", "Hall" },
                Utilities.readFromFile().Comunicators[0].getBookmarkedDevices().ConvertAll(d => d.Name).ToArray());
        }
    }
}
