/*
 * Checks the paths that cross screens and storage: stored sound settings shown in the sound
 * screen, picture import and deletion, and help text. Each test starts from TestState.fresh().
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CRS290NET;
using CRS290NET.gui;
using CRS290NET.Properties;
using Xunit;

namespace CRS290NET.Tests
{
    public class ApplicationTest
    {
        [Fact]
        public void StoredSoundsShowInTheSoundScreen()
        {
            State state = TestState.fresh();
            // A non-default choice is stored, then State.init is called before the screen is
            // built, so the screen reads the state after that call.
            state.Sounds[Constants.SOUND_SAVED] = 2;
            state.store();
            State.init();

            var combos = TestState.find<SoundEffectsApplicationPanel.SoundComboBox>(new SoundEffectsApplicationPanel());

            Assert.Equal(Constants.SOUNDS.Length, combos.Count);
            Assert.Equal(2, combos[Constants.SOUND_SAVED].SelectedIndex);
            // One combo per entry in SOUNDS, each with AVAILABLE_SOUNDS + 1 choices.
            Assert.Equal(Constants.AVAILABLE_SOUNDS + 1, combos[0].Items.Count);
        }

        [Fact]
        public void ImportedPictureIsScaledAndDeletingItResetsItsUses()
        {
            State state = TestState.fresh();
            Device hall = TestState.device("Hall", "GR1", DeviceAreas.LIGHTS);
            Comunicator unit = TestState.unit1942(hall);
            state.addComunicator(unit);
            string picture = Path.Combine(Path.GetTempPath(), "crs290picture.png");
            // A 100 by 80 picture is not square, so the size check below shows that the import
            // scales it to an ICON_WIDTH square.
            new Bitmap(100, 80).Save(picture, System.Drawing.Imaging.ImageFormat.Png);
            // The counter's value before the import is the id the imported picture receives.
            short id = state.FileImageWrapperCounter;

            Assert.True(Utilities.addFileImageWrapper(picture));
            ImageWrapper imported = Utilities.getImageWrapper(id);
            Assert.Equal(new Size(Constants.ICON_WIDTH, Constants.ICON_WIDTH), imported.Image.Size);
            Assert.True(imported.isFile());
            // The unit and a device both use the picture, so the removal below must reset both.
            unit.ImageId = id;
            hall.ImageId = id;

            Assert.True(Utilities.removeFileImageWrapper(id));
            Assert.Null(Utilities.getImageWrapper(id));
            // After removal, each user of the picture goes back to the default image for its kind.
            Assert.Equal(Constants.DEFAULT_COMUNICATOR_IMAGE, unit.ImageId);
            Assert.Equal(Constants.DEFAULT_DEVICE_IMAGE, hall.ImageId);
        }

        [Fact]
        public void HelpShowsTheTextOfItsScreen()
        {
            TestState.fresh();
            HelpForm help = new HelpForm(Constants.SHOW_AREAS_FORM);

            // The help for the areas screen shows Resources.help5 in its first text box.
            Assert.Equal(Resources.help5, TestState.find<TextBox>(help)[0].Text);
        }
    }
}
