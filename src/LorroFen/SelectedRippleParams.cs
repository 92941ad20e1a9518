using System.Collections.Generic;

namespace LorroFen
{
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using SharedResources;
    using Microsoft.Practices.EnterpriseLibrary.Logging;

    public class SelectedRippleParams
    {
        #region PrivateMemberVariables

        /// <summary>
        /// These names make up the stored XML format that the string constructor reads back.
        /// Changing one breaks reading of data saved earlier.
        /// </summary>
        private const string STR_Ripple = "Ripple";
        private const string STR_Channel = "Channel";
        private const string STR_ChannelNo = "ChanNo";
        private const string STR_ChannelType = "ChanType";

        private const string STR_Param = "Param";
        private const string STR_ParamName = "Name";

        private List<ChannelSelection> _SelectedItems;

        #endregion


        #region Constructors
        /// <summary>
        /// Constructor for empty parameter selection
        /// </summary>
        public SelectedRippleParams()
        {
            // The list always starts non-null, so the public methods never need a null check on
            // it.
            _SelectedItems = new List<ChannelSelection>();
        }

        /// <summary>
        /// Constructor to generate selected parameters from data stored in XML text
        /// </summary>
        public SelectedRippleParams(string xSettingsdata)
        {
            // Get XML stored in string sent in (name value pairs)         
            _SelectedItems = new List<ChannelSelection>();
            // The expected shape is <Ripple><Channel ChanNo="n" ChanType="Input"><Param
            // Name="Ip_Fader"/></Channel></Ripple>. Bad XML, a missing attribute or an unknown
            // enum name throws out of the constructor.
            XElement myXMLData = XElement.Parse(xSettingsdata);
            IEnumerable<XElement> xChannels = myXMLData.Elements(STR_Channel);
            foreach (XElement channel in xChannels )
            {
                int channelNo = int.Parse(channel.Attribute(STR_ChannelNo).Value);
                StaticCueData.ChannelType myType =
                    (StaticCueData.ChannelType)Enum.Parse(typeof(StaticCueData.ChannelType), channel.Attribute(STR_ChannelType).Value);
                ChannelSelection selectedChannel = new ChannelSelection(channelNo, myType);

                IEnumerable<XElement> xInputElements = channel.Elements();
                selectedChannel.ParamsList = new List<SelectableParams>();
                // Every child element of a Channel is read as a parameter, whatever its element
                // name.
                foreach (XElement param in xInputElements)
                {
                    SelectableParams myParam =
                        (SelectableParams)Enum.Parse(typeof(SelectableParams), param.Attribute(STR_ParamName).Value);
                    selectedChannel.ParamsList.Add(myParam);
                }

                _SelectedItems.Add(selectedChannel);
            }





        }
        #endregion



        #region Properties

        public List<ChannelSelection> SelectedItems
        {
            get { return _SelectedItems; }
        }

        /// <summary>
        /// The number of the inbound channel selected
        /// </summary>
        public int SelectedChannelNo { internal get; set; }
        /// <summary>
        /// To determine if the selected channels are Mono or Stereo
        /// </summary>
        public bool IsSelectedChannelStereo { internal get; set; }


        /// <summary>
        /// To determine if the selected channels are part of a linked pair
        /// </summary>
        public bool IsSelectedChannelLinked { internal get; set; }
      
        /// <summary>
        /// To determine if we are copying inboud or outbound channels
        /// </summary>
        public StaticCueData.ChannelType MyChannelType { get; set; }
       
        /// <summary>
        /// This flag is not read anywhere in this class.
        /// </summary>
        public bool SelectionIsOn { get; set; }

        /// <summary>
        /// The number of output channels in the current mixing console
        /// </summary>
        public int NumberOfMixChannels { internal get; set; }

        #endregion

        #region Public Methods

        public void SetChannelParams(byte[] selectionList)
        {
            ChannelSelection tempSelectedChannelParams;
            int linkedChannelNo = -1;
            int linked = -1;
            try
            {
                int selected = InitialiseSelectedParameterNode(SelectedChannelNo);

                // ChannelSelection is a struct, so this reads a copy. The new ParamsList assigned
                // below only reaches the stored entry through the write-back that follows;
                // removing that line would lose it.
                tempSelectedChannelParams = _SelectedItems[selected];
                tempSelectedChannelParams.ParamsList = new List<SelectableParams>();
                AddSelectedParameters(tempSelectedChannelParams, selectionList);
                _SelectedItems[selected] = tempSelectedChannelParams;

                if (IsSelectedChannelStereo || IsSelectedChannelLinked)
                {
                    // Paired numbers follow PairedChannelNumber. For outputs that number can be
                    // -1, which then gets its own entry.
                    linkedChannelNo = PairedChannelNumber(SelectedChannelNo);

                    // This may append a new entry for the partner. Appending never shifts earlier
                    // items, so the index held in selected stays valid.
                    linked = InitialiseSelectedParameterNode(linkedChannelNo);

                    // If a linked channel's selection is nothing but A/B switches, nothing is
                    // copied to the partner. Instead, every linked-copy parameter is taken off the
                    // partner, leaving only its own non-linked choices.
                    if (OnlyABSwitches(_SelectedItems[selected]) && IsSelectedChannelLinked)
                    {
                        if (_SelectedItems[linked].ParamsList != null
                            && _SelectedItems[linked].ParamsList.Count() > 0)
                        {
                            List<SelectableParams> remainingParams = UpdateLinkedParams
                                (_SelectedItems[selected].ParamsList, _SelectedItems[linked].ParamsList);

                            // The list is a reference shared by the stored struct and any copy, so
                            // Clear and AddRange change the stored entry without a write-back.
                            _SelectedItems[linked].ParamsList.Clear();
                            if(remainingParams!=null)_SelectedItems[linked].ParamsList.AddRange(remainingParams);
                        }
                    }
                    else
                    {
                        tempSelectedChannelParams = _SelectedItems[linked];
                        if (tempSelectedChannelParams.ParamsList == null)
                            tempSelectedChannelParams.ParamsList = new List<SelectableParams>();

                        AddSelectedParameters(tempSelectedChannelParams, selectionList, true, IsSelectedChannelLinked);

                        _SelectedItems[linked] = tempSelectedChannelParams;
                    }
                }
                // This must run last, because removing items shifts the indices held in selected
                // and linked. Entries that are empty or hold only A/B switches are never kept. The
                // null test comes first so that OnlyABSwitches is never handed a null list.
                _SelectedItems.RemoveAll(
                    new Predicate<ChannelSelection>(
                        x => x.ParamsList == null || x.ParamsList.Count == 0 || OnlyABSwitches(x)));
            }
            catch (Exception exception)
            {
                // Any failure is logged and swallowed, so the selection may be left partly
                // updated, with no exception reaching the caller.
                Logger.Write(string.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'."
                  , System.Reflection.MethodBase.GetCurrentMethod().Name, ExceptionHelper.GetExceptionLine(exception)
                  , exception.ToString()));
            }
        }

        private List<SelectableParams> UpdateLinkedParams(List<SelectableParams> selectedItemParameters , 
            List<SelectableParams> linkedItemParameters)
        {
            List<SelectableParams> remainingParams = null;
    
            // Except gives set semantics, so duplicates in the partner list are also collapsed to
            // one.
            remainingParams = linkedItemParameters.Except((MyChannelType == StaticCueData.ChannelType.Input ?
                _InputLinkedCopyParams : _OutputLinkedCopyParams).ToList<SelectableParams>()).ToList();

            return remainingParams;
        }

        /// <summary>
        /// Gets the selected channels. Byte array contains both input and output channels
        /// each in the format [no of input]|[no of output channel]|list of input channel numbers|list of output channel numbers.
        /// If there are no inputs selected, the first element in the list will be zero. If there are no outputs selected the second element
        /// will be zero.
        /// </summary>
        public byte[] GetSelectedChannels()
        {
            // The layout is [input count][output count][input numbers...][output numbers...]. For
            // example, inputs 3 and 7 with output 12 give {2,1,3,7,12}. Convert.ToByte throws
            // OverflowException for any count or channel number above 255.
            byte[] selectedChannels = new byte[_SelectedItems.Count + 2];
            List<int> inputChannels = new List<int>();
            List<int> outputChannels = new List<int>();

            foreach (ChannelSelection selected in _SelectedItems)
            {
                if (selected.ChannelType == StaticCueData.ChannelType.Input )
                    inputChannels.Add(selected.ChannelNo);
                else
                    outputChannels.Add(selected.ChannelNo);
            }

            // First element is the number of inputs stored
            selectedChannels[0] = Convert.ToByte(inputChannels.Count());
            // Second element is the number of outputs stored
            selectedChannels[1] = Convert.ToByte(outputChannels.Count());

            // Set out the first array index to check through the input and output channel selectiions
            int j = 2;
            // Step through the selected inputs, adding them to the array
            foreach (int i in inputChannels)
                selectedChannels[j++] = Convert.ToByte(i);
            // Step through the selected outputs, adding them to the array
            foreach (int i in outputChannels)
                selectedChannels[j++] = Convert.ToByte(i);
            return selectedChannels;
        }

        /// <summary>
        /// Determines whether the specified channel type is selected.
        /// </summary>
        /// <param name="channelType">Type of the channel.</param>
        /// <param name="channelNo">The channel no.</param>
        /// <param name="selectionList">The selection list.</param>
        public static bool IsChannelSelected(StaticCueData.ChannelType channelType, int channelNo, byte[] selectionList)
        {
            bool channelSelected = false;
            int countOfType;
            int indexToStart = 0;
            if (selectionList != null)
                if (selectionList.Length >= 2)
                {
                    if (channelType == StaticCueData.ChannelType.Input)
                    {
                        countOfType = 0;
                        indexToStart = 2;
                    }
                    else
                    {
                        countOfType = 1;
                        // Output numbers start after the two count bytes and all the input
                        // numbers. For example, in {2,1,3,7,12} they start at index 2 + 2 = 4.
                        indexToStart = selectionList[0] + 2;
                    }

                    // The counts are trusted as given. A list shorter than its counts claim throws
                    // IndexOutOfRangeException.
                    for (int i = indexToStart; i < indexToStart + selectionList[countOfType]; i++)
                    {
                        if (channelNo == selectionList[i])
                        {
                            channelSelected = true;
                            break;
                        }
                    }
                }
            return channelSelected;
        }

        public string ConvertToXML()
        {
            string rippleString = null;
            XElement Ripple = new XElement(STR_Ripple);

            for (int i = 0; i < _SelectedItems.Count; i++)
            {
                // Channels with a null or empty list are left out, so they do not survive a round
                // trip through the XML constructor.
                if (_SelectedItems[i].ParamsList?.Count > 0)
                {
                    XElement channel = new XElement(STR_Channel
                        , new XAttribute(STR_ChannelNo, _SelectedItems[i].ChannelNo.ToString())
                        , new XAttribute(STR_ChannelType, _SelectedItems[i].ChannelType.ToString()));
                    foreach (SelectableParams param in _SelectedItems[i].ParamsList)
                    {
                        channel.Add(
                            new XElement(STR_Param, new XAttribute(STR_ParamName, param.ToString())));

                    }
                    Ripple.Add(channel);
                }
            }
            rippleString = Ripple.ToString();
            return rippleString;
        }

        /// <summary>
        /// Gets a byte array with all the selected parameters for given channel.  
        /// </summary>
        /// <param name="requestedChannel">The requested channel in the form "I1" or "O24".</param>
        /// <returns>Null if the channel is not processable</returns>
        public byte[] GetSelectedItems4Channel(string requestedChannel)
        {
            byte[] paramArray = null;
            StaticCueData.ChannelType chanType = requestedChannel.StartsWith("I")
                                          ? StaticCueData.ChannelType.Input
                                          : StaticCueData.ChannelType.Output;
            // int.Parse throws if the text after the first character is not a number.
            int chanNo = int.Parse(requestedChannel.Substring(1));
            int selected;
            // The entry is found by the requested channel's number and type. If nothing matches,
            // null is returned.
            if ((selected = _SelectedItems.FindIndex(x => x.ChannelNo == chanNo && x.ChannelType == chanType)) >= 0)
            {
                int numParams = (_SelectedItems[selected].ParamsList != null) ?
                    _SelectedItems[selected].ParamsList.Count() : 0;
                // The result is one count byte followed by one byte per parameter value, for
                // example {2,20,24} for Ip_Auxes and Ip_Fader.
                paramArray = new byte[numParams + 1];
                paramArray[0] = (byte)numParams;

                if (numParams > 0)
                {
                    int i = 1;
                    foreach (SelectableParams param in _SelectedItems[selected].ParamsList)
                        paramArray[i++] = (byte)param;
                }
            }
            return paramArray;
        }

        /// <summary>
        /// Clears all parameters stored. Occuring when the selection has been saved
        /// </summary>
        public void ClearAll()
        {
            // After this, GetSelectedChannels returns {0,0} and ConvertToXML returns an empty
            // Ripple element.
            _SelectedItems.Clear();
        }

        private bool OnlyABSwitches(ChannelSelection channelSelection)
        {
            bool onlyABswitches;
            var abParams = channelSelection.ParamsList.Where(
                param =>
                    param == SelectableParams.Ip_ASettings ||
                    param == SelectableParams.Ip_BSettings ||
                    param == SelectableParams.Ip_ABSettings);
            // The result is true when every entry is an A/B switch, including an empty list. A
            // null ParamsList throws.
            onlyABswitches = abParams.Count() == channelSelection.ParamsList.Count() ? true : false;
            return onlyABswitches;
        }

        /// <summary>
        /// Determines what the corresponding channel for Mono to Stereo and leftright pairings should be
        /// </summary>
        /// <param name="channelNumber">channel number to be paired</param>
        /// <returns>Paired channel</returns>
        private int PairedChannelNumber(int channelNumber)
        {
            int pairedChannelNumber = -1;
            if (MyChannelType == StaticCueData.ChannelType.Input)
            {
                // Stereo (Its so simple)
                pairedChannelNumber = Utils.IsOdd(channelNumber) ? channelNumber - 1 : channelNumber + 1;
            }
            else
            {
                // Below NumberOfMixChannels only outputs 0 and 1 are paired with each other. Any
                // other output in that range returns -1.
                if (NumberOfMixChannels > 1 && channelNumber < NumberOfMixChannels)
                {
                    // AB pair
                    if (channelNumber == 0)
                        pairedChannelNumber = 1;
                    if (channelNumber == 1)
                        pairedChannelNumber = 0;
                }
                else
                {
                    // At or above NumberOfMixChannels the pairing runs the other way from inputs:
                    // odd n pairs with n + 1 and even n with n - 1. For example, with 8 mix
                    // channels, output 9 pairs with 10 and output 8 with 7.
                    pairedChannelNumber = Utils.IsOdd(channelNumber) ? channelNumber + 1 : channelNumber - 1;
                }
            }
            return pairedChannelNumber;
        }

        /// <summary>
        /// Prepare the necessary array objects to include the params selected for the current channel
        /// </summary>
        /// <param name="channelNo">The number of the channel to add</param>
        /// <returns>The index of the array where the params are to be stored</returns>
        private int InitialiseSelectedParameterNode(int channelNo)
        {
            int itemNumber = -1;
            // A channel is identified by number and MyChannelType together, so input 3 and output
            // 3 are separate entries.
            itemNumber = _SelectedItems.FindIndex(x => x.ChannelNo == channelNo && x.ChannelType == MyChannelType);

            ChannelSelection tempSelectedChannelParams;

            if (itemNumber >= 0)
            {
                tempSelectedChannelParams = _SelectedItems[itemNumber];
            }
            else
            {
                tempSelectedChannelParams = new ChannelSelection(channelNo, MyChannelType);
                _SelectedItems.Add(tempSelectedChannelParams);
                itemNumber = _SelectedItems.Count - 1;
            }
            return itemNumber;
        }

        private void AddSelectedParameters(ChannelSelection selectedChannel, byte[] selectionList
            , bool isMatchedPair = false, bool isLinkedChannel = false)
        {
            // Add the parameters to the channel selecting them
            for (int i = 0; i < (int)SelectableParams.lastEntry; i++)
            {
                // Makes sure SelectedEQ has one entry for input and one for output rather than 
                //  all the EQ params being selected 
                SelectableParams myParameter = (SelectableParams)(
                    (MyChannelType == StaticCueData.ChannelType.Input) ? i : i + (int)SelectableParams.OP_OFFSET + 1);
                // The selection list is read by position from 0 up to lastEntry - 1, so it must
                // hold at least 45 bytes or an IndexOutOfRangeException is thrown and logged by
                // the caller. For an output channel, position 0 maps to Op_Trim (0 + 26 + 1 = 27).
                // A zero byte means not selected.
                if (selectionList[i] > 0)
                {
                    // On the paired channel, only parameters in the stereo or linked copy set are
                    // added. Anything else chosen on the selected channel stays on that channel
                    // alone.
                    if (!isMatchedPair || (isMatchedPair && IsCopyParamToMatchingPair(myParameter)))
                    {
                        // Keeps the list free of duplicates when the same selection is applied
                        // more than once.
                        bool itemNotFound = selectedChannel.ParamsList.FindIndex(x => x == myParameter) < 0;
                        if (itemNotFound) selectedChannel.ParamsList.Add(myParameter);
                    }
                }
                else
                {
                    // On a linked partner, deselected bytes never remove entries, so params the
                    // partner already had are kept. Otherwise a deselect clears them, and a null
                    // list is skipped by the ?. check.
                    if (!isLinkedChannel && selectedChannel.ParamsList?.Count > 0)
                    {
                        // Remove deselected items from the selections list.
                        int itemToRemove = selectedChannel.ParamsList.FindIndex(x => x == myParameter);
                        if (itemToRemove >= 0) selectedChannel.ParamsList.RemoveAt(itemToRemove);
                    }
                }
            }
        }

        private bool IsCopyParamToMatchingPair(SelectableParams param)
        {
            bool copyToMatchingPair = false;

            SelectableParams[] pairChannelCopyParams;

            // When a channel is both stereo and linked, the stereo set is used.
            if (IsSelectedChannelStereo)
            {
                pairChannelCopyParams = MyChannelType == StaticCueData.ChannelType.Input ?
                    _InputStereoCopyParams : _OutputStereoCopyParams;
            }
            else
            {
                pairChannelCopyParams = MyChannelType == StaticCueData.ChannelType.Input ?
                    _InputLinkedCopyParams : _OutputLinkedCopyParams;
            }
            copyToMatchingPair = pairChannelCopyParams.Contains(param);
            return copyToMatchingPair;
        }
        #endregion

        #region Parameters to Copy
        /// <summary>
        /// This is the set copied to the other side of a stereo input pair.
        /// </summary>
        static SelectableParams[] _InputStereoCopyParams = {
                                             SelectableParams.Ip_ASettings
                                            ,SelectableParams.Ip_BSettings
                                            ,SelectableParams.Ip_ABSettings
                                            ,SelectableParams.Ip_MicGain
                                            ,SelectableParams.Ip_Trim
                                            ,SelectableParams.Ip_Delay
                                            ,SelectableParams.Ip_Patching
                                            ,SelectableParams.Ip_Phantom48V
                                            ,SelectableParams.Ip_Phase
                                            ,SelectableParams.Ip_Line
                                            ,SelectableParams.Ip_HiPassFilter
                                            ,SelectableParams.Ip_LowBandFilter
                                            ,SelectableParams.Ip_LowMidBandFilter
                                            ,SelectableParams.Ip_HighMidBandFilter
                                            ,SelectableParams.Ip_HighBandFilter
                                            ,SelectableParams.Ip_LowPassFilter
                                            ,SelectableParams.Ip_EQSettings
                                            ,SelectableParams.Ip_SideChain
                                            ,SelectableParams.Ip_Gate
                                            ,SelectableParams.Ip_Compressor
                                            ,SelectableParams.Ip_Auxes
                                            ,SelectableParams.Ip_Groups
                                            ,SelectableParams.Ip_Matrixes
                                            ,SelectableParams.Ip_Fader
                                            ,SelectableParams.Ip_Mute
                                            ,SelectableParams.Ip_Pan
                                            };

        static SelectableParams[] _OutputStereoCopyParams = {
                                             SelectableParams.Op_Trim
                                            ,SelectableParams.Op_Patching
                                            ,SelectableParams.Op_HiPassFilter
                                            ,SelectableParams.Op_LowBandFilter
                                            ,SelectableParams.Op_LowMidBandFilter
                                            ,SelectableParams.Op_HighMidBandFilter
                                            ,SelectableParams.Op_HighBandFilter
                                            ,SelectableParams.Op_LowPassFilter
                                            ,SelectableParams.Op_EQSettings
                                            ,SelectableParams.Op_SideChain
                                            ,SelectableParams.Op_Compressor
                                            ,SelectableParams.Op_Matrixes
                                            ,SelectableParams.Op_Fader
                                            ,SelectableParams.Op_Mute
                                            ,SelectableParams.Op_Routing
                                            ,SelectableParams.Op_Delay
                                            ,SelectableParams.Op_Source
                                            ,SelectableParams.Op_GEQ
                                            };
        /// <summary>
        /// This is the set copied to a linked input partner. It is also the set taken off the
        /// partner when only A/B switches are chosen.
        /// </summary>
        static SelectableParams[] _InputLinkedCopyParams = {
                                              SelectableParams.Ip_ASettings   
                                            , SelectableParams.Ip_BSettings
                                            , SelectableParams.Ip_ABSettings
                                            , SelectableParams.Ip_HiPassFilter
                                            , SelectableParams.Ip_LowBandFilter
                                            , SelectableParams.Ip_LowMidBandFilter
                                            , SelectableParams.Ip_HighMidBandFilter
                                            , SelectableParams.Ip_HighBandFilter
                                            , SelectableParams.Ip_LowPassFilter
                                            , SelectableParams.Ip_EQSettings
                                            , SelectableParams.Ip_SideChain
                                            , SelectableParams.Ip_Gate
                                            , SelectableParams.Ip_Compressor
                                            , SelectableParams.Ip_Fader
                                            , SelectableParams.Ip_Mute
                                            };

        /// <summary>
        /// This is the set copied to a linked output partner. It is also the set taken off the
        /// partner when the selection is empty.
        /// </summary>
        static SelectableParams[] _OutputLinkedCopyParams = {

                                              SelectableParams.Op_HiPassFilter
                                            , SelectableParams.Op_LowBandFilter
                                            , SelectableParams.Op_LowMidBandFilter
                                            , SelectableParams.Op_HighMidBandFilter
                                            , SelectableParams.Op_HighBandFilter
                                            , SelectableParams.Op_LowPassFilter
                                            , SelectableParams.Op_SideChain
                                            , SelectableParams.Op_Compressor
                                            , SelectableParams.Op_Fader
                                            , SelectableParams.Op_Mute
                                            };

        #region ChannelSelection

        /// <summary>
        /// Carries the channel type and the list of selected params for a channel
        /// </summary>
        public struct ChannelSelection
        {
            /// <summary>
            /// Chaining to this() sets every auto-property before assignment, which a struct
            /// constructor needs. ParamsList starts null, so callers create the list before adding.
            /// </summary>
            public ChannelSelection(int channelNo, StaticCueData.ChannelType channelType)
                : this()
            {
                ChannelNo = channelNo;
                ChannelType = channelType;
                ParamsList = null;
            }

            /// <summary>
            /// Channel number
            /// </summary>
            public int ChannelNo { get; set; }

            public StaticCueData.ChannelType ChannelType { get; set; }
            /// <summary>
            /// List of params selected for processing
            /// </summary>
            public List<SelectableParams> ParamsList { get; set; }
        }


        #endregion ChannelSelection

        #endregion ParametersToCopy



        #region Ripple parameters
        // The bios uses this to extract parameters out of copy message
        public enum SelectableParams
        {
            Ip_ASettings = 0,
            Ip_BSettings = 1,
            Ip_ABSettings = 2,
            Ip_MicGain,
            Ip_Trim,
            Ip_Delay,
            Ip_Patching,
            Ip_Phantom48V,
            Ip_Phase,
            Ip_Line,
            Ip_HiPassFilter,
            Ip_LowBandFilter,
            Ip_LowMidBandFilter,
            Ip_HighMidBandFilter,
            Ip_HighBandFilter,
            Ip_LowPassFilter,
            Ip_EQSettings,
            Ip_SideChain,
            Ip_Gate,
            Ip_Compressor,
            /// <summary>
            /// Values jump here: Ip_Pan is 23 (Ip_Compressor 19 + 4), and Ip_Auxes, Ip_Groups and
            /// Ip_Matrixes then fill 20 to 22. Ip_Fader is 24, Ip_Mute 25, OP_OFFSET 26, Op_Trim
            /// 27, and so on up to Op_GEQ 44 and lastEntry 45. These numbers go out as single
            /// bytes, so reordering or inserting members changes what the receiving side reads.
            /// </summary>
            Ip_Pan = Ip_Compressor + 4,
            Ip_Auxes = Ip_Compressor + 1,
            Ip_Groups,
            Ip_Matrixes,
            Ip_Fader = Ip_Pan + 1,
            Ip_Mute,
            /// <summary>
            /// OP_OFFSET (26) is a marker, not a selectable parameter. Output parameters start one
            /// past it, which AddSelectedParameters relies on.
            /// </summary>
            OP_OFFSET,
            Op_Trim,
            Op_Patching,
            Op_HiPassFilter,
            Op_LowBandFilter,
            Op_LowMidBandFilter,
            Op_HighMidBandFilter,
            Op_HighBandFilter,
            Op_LowPassFilter,
            Op_EQSettings,
            Op_SideChain,
            Op_Compressor,
            Op_Matrixes,
            Op_Routing,
            Op_Delay,
            Op_Fader,
            Op_Mute,
            Op_Source,
            Op_GEQ,
            lastEntry
        }
        #endregion Ripple parameters
    }


}
