/*
 * Round-trips a Channel through XmlSerializer in memory and checks that the values set, the values
 * left unset and the serializable dictionary all come back.
 */
using System.IO;
using System.Xml.Serialization;
using Galritra.Data;
using Xunit;

namespace DataLibrary.Tests
{
    public class ChannelTests
    {
        [Fact]
        public void Channel_WrittenAndReadThroughXmlSerializer_KeepsItsDictionaryAndDefaults()
        {
            Channel channel = new Channel
            {
                InputChannelName = "Ch1",
                BusData = new ChannelBusData { BusA_Pan = "C" },
                EQSequence = new ChannelEQSequence { HF_Gain = 3 },
                InputGain = new ChannelInputGain { UserChannelName = "Lead" },
                ChannelDictionaryData = new SerializableDictionary<string, string> { { "Mute", "1" }, { "Solo", "0" } }
            };
            XmlSerializer serializer = new XmlSerializer(typeof(Channel));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, channel);

            // Deserialize reads the same text that Serialize wrote, so nothing touches disk.
            Channel read = (Channel)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal(new object[] { "Ch1", "C", 3f, "Lead" }, new object[] { read.InputChannelName, read.BusData.BusA_Pan, read.EQSequence.HF_Gain, read.InputGain.UserChannelName });
            // None of these four values is set above, yet they come back as MicGain 33, PhaseSW 1,
            // LMF_Q 1 and LPF_Freq 20.
            Assert.Equal(new object[] { 33f, 1, 1f, 20f }, new object[] { read.InputGain.MicGain, read.InputGain.PhaseSW, read.EQSequence.LMF_Q, read.EQSequence.LPF_Freq });
            Assert.Equal(channel.ChannelDictionaryData, read.ChannelDictionaryData);
        }
    }
}
