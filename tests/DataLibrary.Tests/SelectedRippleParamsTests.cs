/*
 * Tests SelectedRippleParams, which records, for each channel, the parameters the console
 * selected. The helpers build a selection byte list and hand it over with a channel type and
 * number. The tests then read the selected-channel summary and each channel's item list, keyed as
 * "I5" or "O12". The stereo and linked flags make a selection also cover a partner channel, and
 * NumberOfMixChannels changes how outputs pair.
 */
using System.Linq;
using LorroFen;
using Xunit;
using static LorroFen.SelectedRippleParams;
using static SharedResources.StaticCueData;

namespace DataLibrary.Tests
{
    public class SelectedRippleParamsTests
    {
        /// <summary>
        /// A selection list as the console sends it: one byte a position, inputs from 0 and
        /// outputs from one past OP_OFFSET.
        /// </summary>
        private static byte[] Selection(params SelectableParams[] selected)
        {
            byte[] list = new byte[(int)SelectableParams.lastEntry];
            foreach (SelectableParams param in selected)
                list[param > SelectableParams.OP_OFFSET ? param - SelectableParams.OP_OFFSET - 1 : (int)param] = 1;
            return list;
        }

        private static void Select(SelectedRippleParams ripple, ChannelType type, int channel, params SelectableParams[] selected)
        {
            ripple.MyChannelType = type;
            ripple.SelectedChannelNo = channel;
            // Type and number are set before SetChannelParams, which stores the list under them.
            ripple.SetChannelParams(Selection(selected));
        }

        [Fact]
        public void MonoChannels_AreSelectedListedStoredAndCleared()
        {
            SelectedRippleParams ripple = new SelectedRippleParams();
            Select(ripple, ChannelType.Input, 5, SelectableParams.Ip_Fader, SelectableParams.Ip_Mute);
            Select(ripple, ChannelType.Output, 12, SelectableParams.Op_GEQ);

            // The summary gives the input count, then the output count, then the numbers: one
            // input, 5, and one output, 12.
            Assert.Equal(new byte[] { 1, 1, 5, 12 }, ripple.GetSelectedChannels());
            // An item list starts with its count. Here there are two items, 24 and 25.
            Assert.Equal(new byte[] { 2, 24, 25 }, ripple.GetSelectedItems4Channel("I5"));

            SelectedRippleParams stored = new SelectedRippleParams(ripple.ConvertToXML());
            Assert.Equal(new byte[] { 1, 44 }, stored.GetSelectedItems4Channel("O12"));
            // Reading the XML into a new instance and writing it again gives the same XML.
            Assert.Equal(ripple.ConvertToXML(), stored.ConvertToXML());

            ripple.ClearAll();
            Assert.Equal(new byte[] { 0, 0 }, ripple.GetSelectedChannels());
        }

        [Fact]
        public void PairedInput_GetsTheCopySetOfItsMode_AndTheRestStaysOnTheChannel()
        {
            SelectedRippleParams stereo = new SelectedRippleParams { IsSelectedChannelStereo = true };
            Select(stereo, ChannelType.Input, 2, SelectableParams.Ip_Fader, SelectableParams.Ip_MicGain);
            // Stereo input 2 pairs with 3, so the summary lists two inputs, 2 and 3.
            Assert.Equal(new byte[] { 2, 0, 2, 3 }, stereo.GetSelectedChannels());
            Assert.Equal(new byte[] { 2, 3, 24 }, stereo.GetSelectedItems4Channel("I3"));

            SelectedRippleParams linked = new SelectedRippleParams { IsSelectedChannelLinked = true };
            Select(linked, ChannelType.Input, 3, SelectableParams.Ip_Fader, SelectableParams.Ip_MicGain);
            Assert.Equal(new byte[] { 2, 3, 24 }, linked.GetSelectedItems4Channel("I3"));
            // When linked, partner 2 gets only item 24, while 3 keeps 3 and 24. In stereo mode
            // both items are copied.
            Assert.Equal(new byte[] { 1, 24 }, linked.GetSelectedItems4Channel("I2"));
        }

        [Fact]
        public void LinkedChannel_WithOnlyABSwitches_TakesTheLinkedSetOffItsPartner()
        {
            SelectedRippleParams ripple = new SelectedRippleParams();
            Select(ripple, ChannelType.Input, 5, SelectableParams.Ip_MicGain);
            ripple.IsSelectedChannelLinked = true;
            Select(ripple, ChannelType.Input, 4, SelectableParams.Ip_Fader);
            // Linking 4 adds item 24 to channel 5, on top of its own item 3.
            Assert.Equal(new byte[] { 2, 3, 24 }, ripple.GetSelectedItems4Channel("I5"));

            Select(ripple, ChannelType.Input, 4, SelectableParams.Ip_ASettings);

            // A selection of only the A settings on linked channel 4 removes it from the summary,
            // and 5 loses item 24 and keeps item 3.
            Assert.Equal(new byte[] { 1, 0, 5 }, ripple.GetSelectedChannels());
            Assert.Equal(new byte[] { 1, 3 }, ripple.GetSelectedItems4Channel("I5"));

            SelectedRippleParams outputs = new SelectedRippleParams { NumberOfMixChannels = 8, IsSelectedChannelLinked = true };
            Select(outputs, ChannelType.Output, 9, SelectableParams.Op_Fader);
            // Output 9, beyond the eight mix channels, pairs with 10. An empty selection for 9
            // then clears both.
            Assert.Equal(new byte[] { 0, 2, 9, 10 }, outputs.GetSelectedChannels());
            Select(outputs, ChannelType.Output, 9);
            Assert.Equal(new byte[] { 0, 0 }, outputs.GetSelectedChannels());
        }

        [Fact]
        public void IsChannelSelected_ReadsTheInputAndOutputParts()
        {
            byte[] channels = { 2, 1, 3, 7, 12 };

            // The list holds the input count, the output count, the input numbers and then the
            // output numbers. So 3 and 7 are inputs and 12 is an output. A null list gives false.
            Assert.True(IsChannelSelected(ChannelType.Input, 7, channels));
            Assert.True(IsChannelSelected(ChannelType.Output, 12, channels));
            Assert.False(IsChannelSelected(ChannelType.Input, 12, channels));
            Assert.False(IsChannelSelected(ChannelType.Output, 3, channels));
            Assert.False(IsChannelSelected(ChannelType.Input, 3, null));
        }

        [Fact]
        public void StereoOutputs_PairBelowAndAboveTheMixChannels()
        {
            int[] partners = new[] { 0, 1, 3, 8, 9 }.Select(channel =>
            {
                SelectedRippleParams ripple = new SelectedRippleParams { NumberOfMixChannels = 8, IsSelectedChannelStereo = true };
                Select(ripple, ChannelType.Output, channel, SelectableParams.Op_Fader);
                return ripple.SelectedItems[1].ChannelNo;
            }).ToArray();

            // With eight mix channels, 0 and 1 pair with each other, 3 gets -1, 8 pairs with 7 and
            // 9 pairs with 10.
            Assert.Equal(new[] { 1, 0, -1, 7, 10 }, partners);
        }

        [Fact]
        public void GetSelectedItems4Channel_ReturnsTheRequestedChannel_NotTheLastSelected()
        {
            SelectedRippleParams ripple = new SelectedRippleParams();
            Select(ripple, ChannelType.Input, 5, SelectableParams.Ip_Gate);
            Select(ripple, ChannelType.Input, 6, SelectableParams.Ip_Pan);

            // Each channel keeps its own list, so I5 still holds only item 18. A key of the wrong
            // type or for an unselected channel gives null.
            Assert.Equal(new byte[] { 1, 18 }, ripple.GetSelectedItems4Channel("I5"));
            Assert.Null(ripple.GetSelectedItems4Channel("O5"));
            Assert.Null(ripple.GetSelectedItems4Channel("I9"));
        }
    }
}
