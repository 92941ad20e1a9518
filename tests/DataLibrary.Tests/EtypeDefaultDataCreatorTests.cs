/*
 * Tests EtypeDefaultDataCreator, which numbers cue folders in the active or selected show and
 * writes a default channel file into one. The constructor points the active project at
 * Projects/Demo with show Show1 and makes that show folder. The tests check which folder number
 * SetFolderStruct picks next, the layout EtypeXMLCreator writes for three channel types, and that
 * an existing file is left as it is.
 */
using System.IO;
using System.Xml.Linq;
using Galritra.Data;
using LorroFen;
using Xunit;
using static SharedResources.StaticCueData;

namespace DataLibrary.Tests
{
    public class EtypeDefaultDataCreatorTests : DiskTest
    {
        private static readonly string ShowFolder = Path.Combine(DataFolder, "Projects", "Demo", "Show1");

        public EtypeDefaultDataCreatorTests()
        {
            // The location is taken from the file system root, so it begins with the data folder's
            // name.
            EcoProp.ProjectActiveLocation = "Galritra/Projects/Demo";
            EcoProp.ShowActiveName = "Show1";
            Directory.CreateDirectory(ShowFolder);
        }

        [Fact]
        public void SetFolderStruct_MakesTheNextCueFolder_AndEtypeXMLCreatorWritesTheChannelFileInIt()
        {
            Assert.Equal(Path.Combine(ShowFolder, "Settings_1"), EtypeDefaultDataCreator.SetFolderStruct("Settings_").FullName);

            string cueLocation;
            Assert.True(new EtypeDefaultDataCreator("Ch1").EtypeXMLCreator(ChannelType.Input, out cueLocation));

            // SetFolderStruct already made Settings_1. EtypeXMLCreator, with no ChannelsDir set,
            // makes Settings_2, reports it through cueLocation and stores it as CurrentCueFolder.
            Assert.Equal("Settings_2", cueLocation);
            Assert.Equal("Settings_2", EcoProp.CurrentCueFolder);
            Assert.True(File.Exists(Path.Combine(ShowFolder, "Settings_2", "EType_Ch1.xml")));
        }

        [Fact]
        public void SetFolderStruct_TakesTheHighestNumberPlusOne_InTheSelectedShow()
        {
            Directory.CreateDirectory(Path.Combine(ShowFolder, "Settings_7"));
            Directory.CreateDirectory(Path.Combine(ShowFolder, "Settings_2"));
            Directory.CreateDirectory(Path.Combine(ShowFolder, "Settings_Old"));
            // Only names that end in a number count. Settings_Old is skipped, and the highest
            // number, 7, gives Settings_8.
            Assert.Equal("Settings_8", EtypeDefaultDataCreator.SetFolderStruct("Settings_").Name);

            EcoProp.ActiveOrSelectedSw = EcoProp.ActiveOrSelected.Selected;
            EcoProp.ProjectSelectedLocation = "Galritra/Projects/Other";
            EcoProp.ShowSelectedName = "Show2";
            Directory.CreateDirectory(Path.Combine(DataFolder, "Projects", "Other", "Show2"));
            // With the switch on Selected, the selected project and show are used. DiskTest's
            // Dispose sets the switch back to Active.
            Assert.Equal(Path.Combine(DataFolder, "Projects", "Other", "Show2", "Settings_1"), EtypeDefaultDataCreator.SetFolderStruct("Settings_").FullName);
        }

        [Theory]
        [InlineData(ChannelType.Input, "InputChannelName", "InputGain")]
        [InlineData(ChannelType.Output, "OutputChannelName", "GEQ")]
        [InlineData(ChannelType.MuteGroup, "Name", "MuteGroup")]
        public void EtypeXMLCreator_WritesTheLayoutOfEachType(ChannelType type, string nameAttribute, string section)
        {
            // Setting ChannelsDir beforehand fixes the file's folder, and cueLocation then comes
            // back empty.
            EtypeDefaultDataCreator creator = new EtypeDefaultDataCreator("Ch4") { ChannelsDir = Directory.CreateDirectory(Path.Combine(ShowFolder, "Cue1")) };
            string cueLocation;

            Assert.True(creator.EtypeXMLCreator(type, out cueLocation));

            XElement written = XElement.Load(Path.Combine(ShowFolder, "Cue1", "EType_Ch4.xml"));
            // Each type names the channel in its own root attribute and writes its own section,
            // plus a FileData element with a Version attribute.
            Assert.Equal("Ch4", written.Attribute(nameAttribute).Value);
            Assert.NotNull(written.Element("FileData").Attribute("Version"));
            Assert.NotNull(written.Element(section));
            Assert.Equal("", cueLocation);
        }

        [Fact]
        public void EtypeXMLCreator_NeverOverwritesAFile()
        {
            string file = Path.Combine(ShowFolder, "Cue1", "EType_Ch4.xml");
            EtypeDefaultDataCreator creator = new EtypeDefaultDataCreator("Ch4") { ChannelsDir = Directory.CreateDirectory(Path.Combine(ShowFolder, "Cue1")) };
            File.WriteAllText(file, "<Channel Kept=\"yes\" />");
            string cueLocation;

            // An existing file still counts as success and is not overwritten.
            Assert.True(creator.EtypeXMLCreator(ChannelType.Input, out cueLocation));
            Assert.Equal("<Channel Kept=\"yes\" />", File.ReadAllText(file));
        }
    }
}
