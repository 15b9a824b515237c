/*
 * Checks importing a plant file and the file list dialog. Each test instance works in its own
 * temporary folder, which is made by the constructor and deleted with its contents by Dispose, so
 * the files written by one test never affect another. Plant files need a header line, then a unit
 * line, then device lines; a good file yields a typed unit with its devices, and a bad one raises
 * ImportException.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CRS290NET;
using CRS290NET.gui;
using CRS290NET.gui.controller;
using CRS290NET.Properties;
using Xunit;

namespace CRS290NET.Tests
{
    public class ImportTest : IDisposable
    {
        /// <summary>
        /// The GUID makes a new folder name for each test instance, so tests do not share files.
        /// </summary>
        private string folder = Path.Combine(Path.GetTempPath(), "crs290import" + Guid.NewGuid().ToString("N"));

        public ImportTest()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private string write(string name, string text)
        {
            string file = Path.Combine(folder, name);
            File.WriteAllText(file, text);
            return file;
        }

        [Fact]
        public void PlantFileGivesTheUnitWithItsDevices()
        {
            TestState.fresh();
            // The header comes first; the unit line holds the name and two number fields, and each
            // device line holds a name, a code and a number.
            string file = write("plant.csv", "#2009-Import\nHouse;0;1;\nHall;GR1;0;\nPorch;GR2;0;\n");

            Comunicator unit = Utilities.importPlant(file);

            // The unit line's fields 0 and 1 give a Comunicator1942 with EN as its language.
            Assert.IsType<Comunicator1942>(unit);
            Assert.Equal("House", unit.Name);
            Assert.Equal(ComunicatorLanguages.EN, unit.Language);
            Assert.Equal(new[] { "GR1", "GR2" }, unit.getDevicesByArea(DeviceAreas.LIGHTS).ConvertAll(d => d.Code).ToArray());
        }

        [Fact]
        public void BadFilesGiveTheImportError()
        {
            TestState.fresh();
            // Each file breaks one rule: the header is missing, the unit line has too few fields,
            // or a device's number field holds a letter.
            string noHeader = write("a.csv", "House;0;1;\nHall;GR1;0;\n");
            string shortUnit = write("b.csv", "#2009-Import\nHouse;0\n");
            string badDevice = write("c.csv", "#2009-Import\nHouse;0;1;\nHall;GR1;x;\n");

            Assert.Equal(Resources.importError, Assert.Throws<ImportException>(() => Utilities.importPlant(noHeader)).Message);
            Assert.Throws<ImportException>(() => Utilities.importPlant(shortUnit));
            Assert.Throws<ImportException>(() => Utilities.importPlant(badDevice));
        }

        [Fact]
        public void FileListShowsOnlyTheMatchingFiles()
        {
            write("plant.csv", "");
            write("notes.txt", "");
            FileListDialog dialog = new FileListDialog();
            dialog.InitialDirectory = folder;
            dialog.Filter = Constants.FILE_CONFIGURATION_EXTENSION;

            // RefreshList fills the list from InitialDirectory using Filter, so the .txt file is
            // left out.
            dialog.RefreshList();
            ListBox list = TestState.find<ListBox>(dialog)[0];
            // Confirming right after the refresh takes the one listed file, with a null sender,
            // since the handler is called directly.
            dialog.okItem_Click(null, EventArgs.Empty);

            Assert.Equal(new object[] { "plant.csv" }, new System.Collections.ArrayList(list.Items).ToArray());
            Assert.Equal(Path.Combine(folder, "plant.csv"), dialog.FileName);
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
        }
    }
}
