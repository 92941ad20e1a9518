/*
 * Checks that SettingsLibCommand reads a Message element with a CMD child into typed fields, and
 * writes those fields back out. Parsing goes through the XElement constructor and writing goes
 * through GenerateXmlCommand. The round-trip theory feeds the output of one into the other for
 * each command type. The invalid inputs are expected to construct without throwing and to report
 * the problem only through IsValid being false.
 */
using System.Xml.Linq;
using LorroFen;
using Xunit;
using static LorroFen.SettingsLibCommand;

namespace DataLibrary.Tests
{
    public class SettingsLibCommandTests
    {
        /// <summary>
        /// Every parse goes through XElement.Parse first, so each test string must be well-formed
        /// XML. Single quotes keep the attributes readable inside C# string literals.
        /// </summary>
        private static SettingsLibCommand Parse(string xml)
        {
            return new SettingsLibCommand(XElement.Parse(xml));
        }

        [Fact]
        public void Command_IsParsedFromAMessage_AndWrittenToOne()
        {
            // RecallFilter arrives as a hex string with a 0x prefix. The expected 0x21u shows that
            // it is parsed as hexadecimal into an unsigned value, not as decimal 21.
            SettingsLibCommand recall = Parse("<Message MsgType='RECALL_ITEM' Type='SETTINGS_FX'><CMD ItemNo='3' Channel='12' ChannelType='OUTPUT' RecallFilter='0x00000021'/></Message>");
            Assert.True(recall.IsValid);
            // Comparing two object arrays checks all six fields in one assertion. The values are
            // boxed, so 0x21u must stay a uint to equal the parsed filter; a boxed int would not
            // compare equal.
            Assert.Equal(new object[] { SettingsCommand.RECALL_ITEM, SettingsLibItem.Types.SETTINGS_FX, 3, 12, SettingsLibManager.ChannelType.OUTPUT, 0x21u },
                new object[] { recall.CommandType, recall.SettingsType, recall.ItemNumber, recall.ChannelNumber, recall.ChannelType, recall.RecallFilter });

            SettingsLibCommand rename = new SettingsLibCommand { CommandType = SettingsCommand.RENAME_ITEM, SettingsType = SettingsLibItem.Types.SETTINGS_EQ, ItemNumber = 4, Name = "Hall", Description = "Long" };
            // The exact string pins the attribute order: MsgType before Type, then ItemNo, Name
            // and Description. It also pins that a rename writes no Channel, ChannelType or
            // Direction attributes.
            Assert.Equal("<Message MsgType=\"RENAME_ITEM\" Type=\"SETTINGS_EQ\"><CMD ItemNo=\"4\" Name=\"Hall\" Description=\"Long\" /></Message>",
                rename.GenerateXmlCommand().ToString(SaveOptions.DisableFormatting));
            rename.Name = null;
            // A rename without a name cannot be written, and GenerateXmlCommand signals that by
            // returning null rather than an element that lacks the attribute.
            Assert.Null(rename.GenerateXmlCommand());
        }

        [Fact]
        public void EachCommandType_ParsesItsFields()
        {
            // A directory listing carries no CMD child; its only extra field is the Direction
            // attribute on Message itself.
            SettingsLibCommand listing = Parse("<Message MsgType='DIR_LISTING' Type='SETTINGS_EQ' Direction='REPLY'/>");
            Assert.True(listing.IsValid);
            Assert.Equal(Direction.REPLY, listing.CommandDirection);

            SettingsLibCommand update = Parse("<Message MsgType='UPDATE_ITEM' Type='SETTINGS_GEQ'><CMD ItemNo='2' Channel='7' ChannelType='INPUT'/></Message>");
            Assert.Equal(new object[] { true, 2, 7, SettingsLibManager.ChannelType.INPUT }, new object[] { update.IsValid, update.ItemNumber, update.ChannelNumber, update.ChannelType });

            SettingsLibCommand added = Parse("<Message MsgType='NEW_ITEM' Type='SETTINGS_DYNAMICS'><CMD Channel='1' ChannelType='OUTPUT' Name='Comp' Description='Soft'/></Message>");
            Assert.Equal(new object[] { true, 1, SettingsLibManager.ChannelType.OUTPUT, "Comp", "Soft" }, new object[] { added.IsValid, added.ChannelNumber, added.ChannelType, added.Name, added.Description });

            SettingsLibCommand renamed = Parse("<Message MsgType='RENAME_ITEM' Type='SETTINGS_EQ'><CMD ItemNo='6' Name='Vocal' Description='Bright'/></Message>");
            Assert.Equal(new object[] { true, 6, "Vocal", "Bright" }, new object[] { renamed.IsValid, renamed.ItemNumber, renamed.Name, renamed.Description });

            SettingsLibCommand deleted = Parse("<Message MsgType='DELETE_ITEM' Type='SETTINGS_EQ'><CMD ItemNo='8'/></Message>");
            Assert.Equal(new object[] { true, 8 }, new object[] { deleted.IsValid, deleted.ItemNumber });

            SettingsLibCommand locked = Parse("<Message MsgType='LOCK_ITEM' Type='SETTINGS_EQ'><CMD ItemNo='9' Locked='true'/></Message>");
            Assert.Equal(new object[] { true, 9, true }, new object[] { locked.IsValid, locked.ItemNumber, locked.LockState });
        }

        [Fact]
        public void UnknownNamesAndMissingFields_LeaveTheCommandInvalid()
        {
            // Each of these lines breaks exactly one rule, in order: an unknown MsgType, an
            // unknown settings Type, an unknown Direction, a missing CMD element and an unknown
            // ChannelType.
            Assert.False(Parse("<Message MsgType='COPY_ITEM' Type='SETTINGS_EQ'><CMD ItemNo='1'/></Message>").IsValid);
            Assert.False(Parse("<Message MsgType='DELETE_ITEM' Type='SETTINGS_REVERB'><CMD ItemNo='1'/></Message>").IsValid);
            Assert.False(Parse("<Message MsgType='DIR_LISTING' Type='SETTINGS_EQ' Direction='SIDEWAYS'/>").IsValid);
            Assert.False(Parse("<Message MsgType='DELETE_ITEM' Type='SETTINGS_EQ'/>").IsValid);
            Assert.False(Parse("<Message MsgType='RECALL_ITEM' Type='SETTINGS_EQ'><CMD ItemNo='1' Channel='2' ChannelType='SIDE'/></Message>").IsValid);
        }

        [Theory]
        [InlineData(SettingsCommand.DIR_LISTING)]
        [InlineData(SettingsCommand.UPDATE_ITEM)]
        [InlineData(SettingsCommand.RECALL_ITEM)]
        [InlineData(SettingsCommand.NEW_ITEM)]
        [InlineData(SettingsCommand.RENAME_ITEM)]
        [InlineData(SettingsCommand.DELETE_ITEM)]
        [InlineData(SettingsCommand.LOCK_ITEM)]
        public void GeneratedCommand_ReadsBackThroughTheParser(SettingsCommand type)
        {
            // Every field is set whatever the command type, so each type is written from the same
            // full object. After reading back, only the fields that type carries are checked.
            SettingsLibCommand written = new SettingsLibCommand
            {
                CommandType = type, CommandDirection = Direction.REPLY, SettingsType = SettingsLibItem.Types.SETTINGS_DYNAMICS,
                ItemNumber = 5, ChannelNumber = 9, ChannelType = SettingsLibManager.ChannelType.OUTPUT, LockState = true,
                RecallFilter = (uint)(RecallOptionType.DYN_GATE | RecallOptionType.ALL), Name = "Gate", Description = "Tight"
            };

            SettingsLibCommand read = new SettingsLibCommand(written.GenerateXmlCommand());

            Assert.True(read.IsValid);
            Assert.Equal(type, read.CommandType);
            Assert.Equal(SettingsLibItem.Types.SETTINGS_DYNAMICS, read.SettingsType);
            if (type == SettingsCommand.DIR_LISTING)
                Assert.Equal(Direction.REPLY, read.CommandDirection);
            if (type == SettingsCommand.UPDATE_ITEM || type == SettingsCommand.RECALL_ITEM || type == SettingsCommand.NEW_ITEM)
                Assert.Equal(new object[] { 9, SettingsLibManager.ChannelType.OUTPUT }, new object[] { read.ChannelNumber, read.ChannelType });
            // The combined DYN_GATE and ALL flags are expected to read back as 0x30.
            if (type == SettingsCommand.RECALL_ITEM)
                Assert.Equal(0x30u, read.RecallFilter);
            if (type == SettingsCommand.NEW_ITEM || type == SettingsCommand.RENAME_ITEM)
                Assert.Equal("Gate Tight", read.Name + " " + read.Description);
            // DIR_LISTING and NEW_ITEM are left out of the ItemNumber check; in the parsing tests
            // above, neither of them carries an ItemNo.
            if (type != SettingsCommand.DIR_LISTING && type != SettingsCommand.NEW_ITEM)
                Assert.Equal(5, read.ItemNumber);
            if (type == SettingsCommand.LOCK_ITEM)
                Assert.True(read.LockState);
        }
    }
}
