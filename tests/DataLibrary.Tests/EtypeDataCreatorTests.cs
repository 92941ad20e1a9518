/*
 * Tests EtypeDataCreator, which keeps channel XML documents in a MemoryCache and writes them under
 * ChannelsData in the data folder. Each test builds a creator for cue location Cue1 with loading
 * on and changes values through ModifyEtype or ModifyCurrentSnapshot. It then calls SaveEtype and
 * reads EType_Ch1.xml back from disk. DiskTest removes the data folder before and after each test,
 * so every test starts with no channel files.
 */
using System.IO;
using System.Runtime.Caching;
using System.Xml.Linq;
using Galritra.Data;
using Xunit;
using static SharedResources.StaticCueData;

namespace DataLibrary.Tests
{
    public class EtypeDataCreatorTests : DiskTest
    {
        /// <summary>
        /// This is the file that SaveEtype writes for channel Ch1 at cue location Cue1.
        /// </summary>
        private static readonly string ChannelFile = Path.Combine(DataFolder, "ChannelsData", "Cue1", "EType_Ch1.xml");

        private static EtypeDataCreator Creator(MemoryCache cache = null)
        {
            // A fresh cache is used unless a test passes one that holds a prepared document.
            return new EtypeDataCreator(cache ?? new MemoryCache("Channels")) { CurrentCueLocation = "Cue1", EtypeLoadFlag = true };
        }

        [Fact]
        public void ProjectFolders_AreMade_AndCounted()
        {
            Assert.Equal(0, EtypeDataCreator.GetProjectsCount());
            EtypeDataCreator.EnsureProjectFoldersExist();
            // EnsureProjectFoldersExist makes the folders but adds no project, so the count stays
            // 0. Each subfolder of Projects then counts as one project.
            Assert.Equal(0, EtypeDataCreator.GetProjectsCount());

            Directory.CreateDirectory(Path.Combine(DataFolder, "Projects", "Tour"));
            Directory.CreateDirectory(Path.Combine(DataFolder, "Projects", "Festival"));
            Assert.Equal(2, EtypeDataCreator.GetProjectsCount());
        }

        [Fact]
        public void ModifyEtype_OnFirstUse_CreatesTheDefaults_AndSaveEtypeWritesTheValue()
        {
            EtypeDataCreator creator = Creator();

            string folder = creator.ModifyEtype("Ch1", null, "InputGain", "UserChannelName", "Lead", ChannelType.Input);
            Assert.True(creator.SaveEtype("Ch1"));

            // ModifyEtype returns the folder the channel file goes in. Its first call also writes
            // KeyBoardEntry.xml under DefaultSettings.
            Assert.Equal(Path.GetDirectoryName(ChannelFile), folder);
            Assert.True(File.Exists(Path.Combine(DataFolder, "DefaultSettings", "KeyBoardEntry.xml")));
            Assert.Equal("Lead", XElement.Load(ChannelFile).Element("InputGain").Element("UserChannelName").Value);
        }

        [Fact]
        public void ModifyEtype_SetsAValue_AddsAMissingOne_AndAddsAChildElement()
        {
            EtypeDataCreator creator = Creator();
            creator.ModifyEtype("Ch1", null, "InputGain", "UserChannelName", "Bass", ChannelType.Input);
            creator.ModifyEtype("Ch1", null, "InputGain", "MicGain", "40", ChannelType.Input);
            // A non-null second argument names a child element, here Band1, under IpEQSequence;
            // Gain is set inside that child.
            creator.ModifyEtype("Ch1", "Band1", "IpEQSequence", "Gain", "3", ChannelType.Input);
            creator.SaveEtype("Ch1");

            XElement written = XElement.Load(ChannelFile);
            Assert.Equal(new[] { "Bass", "40", "3" }, new[] { (string)written.Element("InputGain").Element("UserChannelName"),
                (string)written.Element("InputGain").Element("MicGain"), (string)written.Element("IpEQSequence").Element("Band1").Element("Gain") });
        }

        [Fact]
        public void ModifyCurrentSnapshot_SetsAnExistingNode_AndRefusesAMissingOne()
        {
            EtypeDataCreator creator = Creator();

            Assert.True(creator.ModifyCurrentSnapshot("Cue1", "Ch1", "InputFader", "Level", "-10", ChannelType.Input));
            // The call returns true after setting a node that exists, and false when the named
            // section is not in the document.
            Assert.False(creator.ModifyCurrentSnapshot("Cue1", "Ch1", "NoSuchNode", "Level", "-10", ChannelType.Input));
            creator.SaveEtype("Ch1");

            Assert.Equal("-10", XElement.Load(ChannelFile).Element("InputFader").Element("Level").Value);
        }

        [Fact]
        public void CachedDocument_IsUsedInsteadOfTheFile()
        {
            MemoryCache cache = new MemoryCache("Channels");
            XDocument cached = XDocument.Parse("<Channel Cached=\"yes\"><InputGain><UserChannelName /></InputGain></Channel>");
            // The key is the cue location followed by the channel name. With the document stored
            // under it, the creator edits this document instead of building defaults, so the
            // Cached attribute reaches the file.
            cache.Set("Cue1" + "Ch1", cached, new CacheItemPolicy());
            EtypeDataCreator creator = Creator(cache);

            creator.ModifyEtype("Ch1", null, "InputGain", "UserChannelName", "Keys", ChannelType.Input);
            creator.SaveEtype("Ch1");

            XElement written = XElement.Load(ChannelFile);
            Assert.Equal("yes", written.Attribute("Cached").Value);
            Assert.Equal("Keys", written.Element("InputGain").Element("UserChannelName").Value);
        }
    }
}
