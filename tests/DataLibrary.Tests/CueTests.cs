/*
 * Tests CueDescriptor's conversion to and from XML, and Cue's field checks through the
 * IDataErrorInfo indexer. One test builds a default cue, writes it through the Cue copy
 * constructor and reads it back. Another hand-builds stored XML to check the status default, the
 * padding of auto-fade bytes to the channel count, the dropping of unreadable events and the
 * failure when Valid is missing. The static channel counts are shared by all tests, so each test
 * that depends on them sets them first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using LorroFen;
using LorroFen.DataAccess;
using LorroFen.Model;
using Xunit;
using static SharedResources.StaticCueData;

namespace DataLibrary.Tests
{
    public class CueTests : DiskTest
    {
        [Fact]
        public void DefaultCue_CopiedWrittenAndReadBack_KeepsItsData()
        {
            // Both static counts are set to 4 to match the four auto-fade bytes below.
            CueDescriptor.NumberOfChannels = 4;
            CueRepository.NoOfChannels = 4;
            CueDescriptor cue = new CueDescriptor(true);
            Assert.Equal("NewCue", cue.Name);
            Assert.Equal(0xffffffffUL, cue.ReplayScopeMask);
            cue.Reference = "Cue1.xml";
            cue.IsLocked = true;
            cue.ReplayScopeMask = 0x1f;
            cue.AutoFadeChannels = new byte[] { 1, 2, 3, 4 };
            cue.EventList = new List<CueEvent> { new CueEvent { Code = 10, ChannelNo = 3, Parameter1 = 7 } };
            cue.FilterSelectionList = new List<CueFilterSelection> { new CueFilterSelection(0x8000000000000001, new byte[] { 1, 0, 1, 1 }) };

            // Casting to Cue selects the copy constructor, so the XML comes from a copy. The mask
            // 0x1f is written as the hex string "0x1f".
            XElement xml = new CueDescriptor((Cue)cue).GetCueDescriptorAsXml();
            Assert.Equal("0x1f", xml.Element("ReplayScope").Value);
            CueDescriptor read = new CueDescriptor(xml);

            Assert.Equal(new object[] { "0", true, "NewCue", "00:00:00", "Cue1.xml", true, CueStatus.Active, 0x1fUL, 0, 0 },
                new object[] { read.Number, read.Valid, read.Name, read.Time, read.Reference, read.IsLocked, read.Status, read.ReplayScopeMask, read.AutofadeUpTime, read.AutofadeDownTime });
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, read.AutoFadeChannels);
            Assert.True(read.HasEvents);
            CueEvent cueEvent = Assert.Single(read.EventList);
            // Parameter2 is never set, yet it reads back as uint.MaxValue.
            Assert.Equal(new uint[] { 10, 3, 7, uint.MaxValue }, new[] { cueEvent.Code, (uint)cueEvent.ChannelNo, cueEvent.Parameter1, cueEvent.Parameter2 });
            CueFilterSelection filter = Assert.Single(read.FilterSelectionList);
            Assert.Equal(0x8000000000000001, filter.Type);
            Assert.Equal(new byte[] { 1, 0, 1, 1 }, filter.Selection);

            // A null entry in the event list makes GetCueDescriptorAsXml return null instead of
            // XML.
            read.EventList.Add(null);
            Assert.Null(read.GetCueDescriptorAsXml());
        }

        [Fact]
        public void StoredCue_StatusDefaultAndAutoFadePadding_AndMissingValidThrows()
        {
            CueRepository.NoOfChannels = 8;
            Func<byte[], XElement> stored = fades => new XElement("Cue", new XAttribute("Valid", true),
                new XElement("Reference", "Cue2.xml"), new XElement("Status", "Default"), new XElement("AutoFadeChannels", Convert.ToBase64String(fades)), new XElement("ElementList"));

            CueDescriptor shorter = new CueDescriptor(stored(new byte[] { 9, 8, 7 }));
            Assert.Equal(CueStatus.Active, shorter.Status);
            // With NoOfChannels at 8, three stored bytes are padded with five zeros. Ten stored
            // bytes keep all ten and are not cut to eight.
            Assert.Equal(new byte[] { 9, 8, 7, 0, 0, 0, 0, 0 }, shorter.AutoFadeChannels);
            Assert.Equal(10, new CueDescriptor(stored(new byte[10])).AutoFadeChannels.Length);
            // An ElementList with no CueEventList leaves EventList null.
            Assert.Null(new CueDescriptor(stored(new byte[] { 1 })).EventList);

            XElement badEvent = stored(new byte[] { 1 });
            badEvent.Element("ElementList").Add(new XElement("CueEventList", new XElement("CueEvent", new XAttribute("Code", "0x00a")), new XElement("CueEvent", new XAttribute("Code", "zz"))));
            CueDescriptor withBadEvent = new CueDescriptor(badEvent);
            // The code "0x00a" is read as hex 10. "zz" cannot be read, so that event is dropped,
            // and writing the cue gives back one CueEvent.
            Assert.Equal(10u, Assert.Single(withBadEvent.EventList).Code);
            Assert.Single(withBadEvent.GetCueDescriptorAsXml().Element("ElementList").Element("CueEventList").Elements("CueEvent"));

            XElement noReference = stored(new byte[] { 1 });
            noReference.Element("Reference").Remove();
            // A missing Reference element reads as an empty string, while a missing Valid
            // attribute makes the constructor throw.
            Assert.Equal("", new CueDescriptor(noReference).Reference);

            XElement noValid = stored(new byte[] { 1 });
            noValid.Attribute("Valid").Remove();
            Assert.ThrowsAny<Exception>(() => new CueDescriptor(noValid));
        }

        [Fact]
        public void Cue_MissingFields_GiveTheirErrorCodes()
        {
            EcoProp.ProjectActiveLocation = "Galritra/Projects/Demo";
            EcoProp.ShowActiveName = "Show1";
            Cue cue = new Cue { Number = "1", Name = "Intro", Time = "00:01", Reference = "Cue1.xml" };
            IDataErrorInfo info = cue;
            Assert.True(cue.IsValid);

            // A single space counts as missing, as do null and empty strings.
            cue.Number = " ";
            cue.Name = null;
            cue.Time = "";
            cue.Reference = "";
            Assert.False(cue.IsValid);
            // Description gives null because no error is set for it.
            Assert.Equal(new[] { "Cue_Error_MissingNumber", "Cue_Error_MissingName", "Cue_Error_MissingTime", "Cue_Error_MissingReference", null },
                new[] { info["Number"], info["Name"], info["Time"], info["Reference"], info["Description"] });
        }

        [Fact]
        public void Cue_WithOnlyABlankName_IsNotValid()
        {
            Cue cue = new Cue { Number = "1", Name = "  ", Time = "00:01", Reference = "Cue1.xml" };
            IDataErrorInfo info = cue;

            Assert.False(cue.IsValid);
            Assert.Equal("Cue_Error_MissingName", info["Name"]);
            // Number is set here, so it has no error, and the blank Name alone makes the cue
            // invalid.
            Assert.Null(info["Number"]);
        }
    }
}
