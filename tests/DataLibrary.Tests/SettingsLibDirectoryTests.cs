/*
 * Exercises SettingsLibDirectory against real files under the test data folder. Creating a library
 * writes its directory XML, and each added entry gets its own settings file. Rename, lock and
 * delete are saved to disk, so a fresh instance with the same type and name loads them. Results
 * are compared through the DIR_LISTING reply, which Listing turns into plain strings using
 * GetListItemFromXML. The tests also pin that entry numbers keep rising after deletions and that a
 * failed directory write is reported as false.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LorroFen;
using Xunit;

namespace DataLibrary.Tests
{
    public class SettingsLibDirectoryTests : DiskTest
    {
        /// <summary>
        /// This is the expected location of every library file; the first test checks that
        /// SettingsLibDirectory.LibraryFolder resolves to it.
        /// </summary>
        private static readonly string LibraryFolder = Path.Combine(DataFolder, "SettingsLibrary");

        /// <summary>
        /// The items of a library as its directory listing gives them.
        /// </summary>
        private static string[] Listing(SettingsLibDirectory library)
        {
            return library.CreateDirectoryListing().Elements("DirItem").Select(item =>
            {
                int number;
                string name, description;
                bool locked;
                Assert.True(SettingsLibDirectory.GetListItemFromXML(item, out number, out name, out description, out locked));
                // string.Join formats the bool as True or False. An empty name or description
                // leaves two spaces in a row, as in "2 Echo  True".
                return string.Join(" ", number, name, description, locked);
            }).ToArray();
        }

        [Fact]
        public void NewLibrary_WritesItsDirectory_AndAddEntryWritesASettingsFileForEachItem()
        {
            SettingsLibDirectory eq = new SettingsLibDirectory(SettingsLibItem.Types.SETTINGS_EQ, "EQ");

            Assert.Equal(LibraryFolder, SettingsLibDirectory.LibraryFolder);
            Assert.Equal("SETTINGS_EQ", XElement.Load(Path.Combine(LibraryFolder, "EQ_Dir.xml")).Attribute("Type").Value);
            Assert.Equal(new[] { 0, 1 }, new[] { eq.AddEntry("Vocal", "Bright"), eq.AddEntry("Kick", "Low") });
            // Settings file names are Etype_ plus the stem, and the stem pads the entry number to
            // six digits, so entry 1 becomes EQ_000001.
            Assert.True(File.Exists(Path.Combine(LibraryFolder, "Etype_EQ_000000.xml")));
            Assert.True(File.Exists(Path.Combine(LibraryFolder, "Etype_EQ_000001.xml")));
            Assert.Equal("EQ_000001", eq.GetSettingsFileNameStem(1));

            XElement listing = eq.CreateDirectoryListing();
            Assert.Equal(new[] { "DIR_LISTING", "REPLY" }, new[] { listing.Attribute("MsgType").Value, listing.Attribute("Direction").Value });
            Assert.Equal(new[] { "0 Vocal Bright False", "1 Kick Low False" }, Listing(eq));
        }

        [Fact]
        public void Changes_AreStoredInTheDirectoryFile_AndFreedNumbersAreNotReused()
        {
            SettingsLibDirectory fx = new SettingsLibDirectory(SettingsLibItem.Types.SETTINGS_FX, "FX");
            foreach (string name in new[] { "Hall", "Plate", "Echo" })
                fx.AddEntry(name, "");
            Assert.True(fx.RenameEntry(1, "Room", "Short"));
            Assert.True(fx.SetEntryLockState(2, true));
            // Deleting entry 0 removes its settings file too, not only its row in the directory.
            Assert.True(fx.DeleteEntry(0));
            Assert.False(File.Exists(Path.Combine(LibraryFolder, "Etype_FX_000000.xml")));

            // This second instance reads only from disk, so what it lists proves that the rename,
            // lock and delete were saved.
            SettingsLibDirectory loaded = new SettingsLibDirectory(SettingsLibItem.Types.SETTINGS_FX, "FX");
            Assert.Equal(new[] { "1 Room Short False", "2 Echo  True" }, Listing(loaded));
            Assert.True(loaded.DeleteEntry(2));
            // After entry 2 is deleted, the highest remaining number is 1, yet the next entry gets
            // 3. Numbering continues past deleted numbers instead of filling the gaps.
            Assert.Equal(3, loaded.AddEntry("Spring", ""));

            XElement directory = XElement.Load(loaded.FullDirectoryPath);
            // This removes the Name element of the first directory item, entry 1. The entry must
            // still load, listing with an empty name, and numbering must still continue at 4.
            directory.Element("DirItem").Element("Name").Remove();
            directory.Save(loaded.FullDirectoryPath);
            SettingsLibDirectory noName = new SettingsLibDirectory(SettingsLibItem.Types.SETTINGS_FX, "FX");
            Assert.Equal(new[] { "1  Short False", "3 Spring  False" }, Listing(noName));
            Assert.Equal(4, noName.AddEntry("Gate", ""));

            // Holding the directory file open with FileShare.None makes the save fail, and
            // RenameEntry has to report that as false.
            using (File.Open(noName.FullDirectoryPath, FileMode.Open, FileAccess.Read, FileShare.None))
                Assert.False(noName.RenameEntry(3, "Reverse", ""));
        }

        [Fact]
        public void DeleteEntry_OfAnUnknownNumber_ReturnsFalseAndDeletesNothing()
        {
            SettingsLibDirectory eq = new SettingsLibDirectory(SettingsLibItem.Types.SETTINGS_EQ, "EQ");
            eq.AddEntry("Vocal", "");

            // Number 5 was never issued, so the call fails, and both entry 0's settings file and
            // its directory row remain.
            Assert.False(eq.DeleteEntry(5));
            Assert.True(File.Exists(Path.Combine(LibraryFolder, "Etype_EQ_000000.xml")));
            Assert.Single(Listing(new SettingsLibDirectory(SettingsLibItem.Types.SETTINGS_EQ, "EQ")));
        }

        [Fact]
        public void GetListItemFromXML_OfAnItemWithNoName_ReturnsFalse()
        {
            int number;
            string name, description;
            bool locked;

            // A DirItem with only a Number attribute has no name, and GetListItemFromXML reports
            // this by returning false.
            Assert.False(SettingsLibDirectory.GetListItemFromXML(new XElement("DirItem", new XAttribute("Number", 4)), out number, out name, out description, out locked));
        }
    }
}
