using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.XPath;

using Microsoft.Practices.EnterpriseLibrary.Logging;
using SharedResources;
using LorroFen.Model;
using LorroFen.DataAccess;
using System.Linq;
using System.Reflection;

using System.Globalization;

namespace LorroFen
{
    /// <summary>
    /// Encapsulates details regarding the cue itself, and as such also details relating to what is to be stored
    /// for the cue 'channel control' and 'touch key' values
    /// </summary>
    public class CueDescriptor : Cue
    {
        #region Constructors

        /// <summary>
        /// Trivial constructor used only to gain access to the non-static methods
        /// within
        /// </summary>
        /// 
        /// <param name="setDefaults">set True to initialse this instance of 'Cue' object wityh default values</param>
        public CueDescriptor(bool setDefaults = false)
        {
            // Every field is assigned only when setDefaults is true; otherwise the instance keeps
            // whatever the base Cue constructor leaves.
            if (setDefaults)
            {
                Number = 0.ToString();
                Valid = true;
                Name = EcoProp.DefaultCueName;
                Description = string.Empty;
                Time = EcoProp.DefaultCueTime;
                // The default reference is the current cue folder setting, so a new cue points at
                // whatever folder is current when it is built.
                Reference = EcoProp.CurrentCueFolder;
                IsLocked = false;
                Status = StaticCueData.CueStatus.Active;
                ReplayScopeMask = EcoProp.DefaultCueReplayScope;
                // The default fade times are held in settings as strings; a value that is not a
                // whole number throws FormatException here.
                AutofadeUpTime = Convert.ToInt32(EcoProp.DefaultAutofadeUpTime);
                AutofadeDownTime = Convert.ToInt32(EcoProp.DefaultAutofadeDownTime);
                AutoFadeChannels = null;
                AutoFadeBusses = null;
                EventList = null;
                FilterSelectionList = null;
            }
        }        

        /// <summary>
        /// Create a deep copy
        /// </summary>
        /// <param name="myCue"></param>
        public CueDescriptor(Cue myCue)
        {
            // The arrays and lists are assigned by reference, so the new descriptor shares
            // AutoFadeChannels, AutoFadeBusses, EventList and FilterSelectionList with the source
            // cue.
            Number = myCue.Number;
            Valid = myCue.Valid;
            Name = myCue.Name;
            Description = myCue.Description;
            Time = myCue.Time;
            Reference = myCue.Reference;
            IsLocked = myCue.IsLocked;
            Status = myCue.Status;
            ReplayScopeMask = myCue.ReplayScopeMask;
            AutofadeUpTime = myCue.AutofadeUpTime;
            AutofadeDownTime = myCue.AutofadeDownTime;
            AutoFadeChannels = myCue.AutoFadeChannels;
            AutoFadeBusses = myCue.AutoFadeBusses;
            EventList = myCue.EventList;
            FilterSelectionList = myCue.FilterSelectionList;
        }
        
        /// <summary>
        /// Builds a cue from its stored XML; missing text elements become empty strings and missing
        /// fade values fall back to the settings defaults.
        /// </summary>
        public CueDescriptor(XElement xmlCue)
        {
            Number = (string)xmlCue.Attribute("Number");
            if (Number == null) Number = String.Empty;
            // The explicit bool cast throws when the Valid attribute is missing, so every stored
            // cue must carry it.
            Valid = (bool)xmlCue.Attribute("Valid");

            Name = (string)xmlCue.Element("Name");
            if (Name == null) Name = String.Empty;

            Description = (string)xmlCue.Element("Description");
            if (Description == null) Description = String.Empty;

            Time = (string)xmlCue.Element("Time");
            if (Time == null) Time = String.Empty;

            Reference = (string)xmlCue.Element("Reference");
            // Only the file name is kept, so a stored path such as a folder followed by "Cue1.xml"
            // loads as "Cue1.xml".
            Reference = Reference != null ? Path.GetFileName(Reference) : String.Empty;

            // A missing Locked element loads as unlocked; text other than True or False throws
            // FormatException.
            IsLocked = xmlCue.Element("Locked") != null ? Convert.ToBoolean(xmlCue.Element("Locked").Value) : false;
            // get the enumerator equivalent and save into property

            // 
            // Status type could equal 'Default', which is not an enumerator,
            // so 'Default' is mapped to 'Active'
            //
            if (xmlCue.Element("Status").Value == "Default")
            {
                // Status is read without a null check, so a cue with no Status element throws
                // here.
                Status = StaticCueData.CueStatus.Active;
            }
            else
            {
                // Enum.Parse is case sensitive here, so the text must match a CueStatus member
                // name exactly.
                Status = (StaticCueData.CueStatus)Enum.Parse(typeof(StaticCueData.CueStatus), xmlCue.Element("Status").Value);
            }

            // The value is parsed as hexadecimal, and Convert.ToUInt64 with base 16 accepts the
            // "0x" prefix that GetCueDescriptorAsXml writes, so "0x1f" loads as 31.
            ReplayScopeMask = (xmlCue.Element("ReplayScope") != null) ? Convert.ToUInt64(xmlCue.Element("ReplayScope").Value, 16) : EcoProp.DefaultCueReplayScope;

            AutofadeUpTime = (xmlCue.Element("AutofadeUpTime") != null) ? Convert.ToInt32(xmlCue.Element("AutofadeUpTime").Value) : Convert.ToInt32(EcoProp.DefaultAutofadeUpTime);

            AutofadeDownTime = (xmlCue.Element("AutofadeDownTime") != null) ? Convert.ToInt32(xmlCue.Element("AutofadeDownTime").Value) : Convert.ToInt32(EcoProp.DefaultAutofadeDownTime);

            // An empty AutoFadeChannels element decodes to a zero-length array, not null.
            AutoFadeChannels = xmlCue.Element("AutoFadeChannels") != null ? Convert.FromBase64String(xmlCue.Element("AutoFadeChannels").Value) : null;

            // Channels may be de-selected since the cue was made.  i.e. hw changes.
            if (AutoFadeChannels?.Length > 0 && AutoFadeChannels?.Length < CueRepository.NoOfChannels)
            {
                // resize the array buffer to be the correct size
                byte[] autoFadesAsBytes = AutoFadeChannels;
                // Only shorter arrays are padded with zero bytes up to CueRepository.NoOfChannels,
                // for example 48 bytes grow to 64; longer arrays are kept as they are.
                Array.Resize(ref autoFadesAsBytes, CueRepository.NoOfChannels);
                AutoFadeChannels = autoFadesAsBytes;
            }

            AutoFadeBusses = xmlCue.Element("AutoFadeBusses") != null ? Convert.FromBase64String(xmlCue.Element("AutoFadeBusses").Value) : null;

            // Both GetCueEventList and GetFilterSelectionList log and return null on failure, so
            // either list can be null after loading.
            EventList = GetCueEventList(xmlCue.Element("ElementList"));

            // Set the HasEvent flag itf we have
            if (EventList?.Count > 0)
                HasEvents = true;

            XElement elements = xmlCue.Element("ElementList");
            FilterSelectionList = GetFilterSelectionList(elements);
        }
        #endregion


        #region Public parameter(s)
        /// <summary>
        /// Gets or sets the  System Number Of Channels
        /// </summary>
        public static int NumberOfChannels { get; set; }
        #endregion

        #region Access methods
        /// <summary>
        /// Cue descriptor, that provides the XML storable format of the cue data and channel data
        /// </summary>
        /// 
        /// <returns>XElement</returns>
        public XElement GetCueDescriptorAsXml()
        {
            XElement cueXml = null;
            try
            {
                // The element order and names written here must match what the XML constructor
                // reads back.
                cueXml = new XElement("Cue",
                    new XAttribute("Number", Number),
                    new XAttribute("Valid", Valid),
                    new XElement("Name", Name),
                    new XElement("Description", Description),
                    new XElement("Time", Time),
                    new XElement("Reference", Path.GetFileName(Reference)),       // Note need a csv, comma seperated string here
                    new XElement("Locked", IsLocked.ToString()),
                    new XElement("Status", Status),
                    new XElement("ReplayScope", "0x" + ReplayScopeMask.ToString("x")),
                    new XElement("AutofadeUpTime", AutofadeUpTime.ToString(CultureInfo.InvariantCulture.NumberFormat)),
                    new XElement("AutofadeDownTime", AutofadeDownTime),
                    new XElement("AutoFadeChannels", AutoFadeChannels != null && AutoFadeChannels.Length != 0
                        ? Convert.ToBase64String(AutoFadeChannels) : string.Empty),
                    new XElement("AutoFadeBusses", AutoFadeBusses != null && AutoFadeBusses.Length != 0
                        ? Convert.ToBase64String(AutoFadeBusses) : string.Empty),
                    new XElement("ElementList",
                        new XElement("CueEventList", string.Empty),
                        new XElement("FilterSelection", string.Empty)
                        )
                    );
                // Deal with the list of CueEvents
                if (EventList != null && EventList.Count >= 0)
                {
                    foreach (CueEvent cueEvent in EventList)
                    {
                        // The event code is written as three or more hex digits, for example 0x00a
                        // for code 10, and is read back with base 16.
                        XElement element = new XElement("CueEvent",
                            new XAttribute("Code", string.Format("0x{0:x3}", cueEvent.Code)),
                            new XAttribute("Channel", cueEvent.ChannelNo),
                            new XAttribute("Param1", cueEvent.Parameter1),
                            new XAttribute("Param2", cueEvent.Parameter2)
                            );
                        cueXml.Element("ElementList").Element("CueEventList").Add(element);
                    }
                }

                // deal with adding the filtleListring
                if (FilterSelectionList != null && FilterSelectionList.Count >= 0)
                {
                    // Add each filter settings in turn
                    // Base64 byte array of values
                    foreach (CueFilterSelection selection in FilterSelectionList)
                    {
                        // The filter type is written as sixteen hex digits so that the full 64-bit
                        // value reads back with base 16.
                        XElement element = new XElement("Filter",
                            new XAttribute("Type", string.Format("0x{0:x16}", selection.Type)));
                        element.Value = Convert.ToBase64String(selection.Selection);
                        cueXml.Element("ElementList").Element("FilterSelection").Add(element);
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure is logged and null is returned, so callers must handle a null
                // element.
                cueXml = null;
                Logger.Write(string.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.",
                    MethodBase.GetCurrentMethod().Name, ExceptionHelper.GetExceptionLine(ex), ex.ToString()));
            }
            return cueXml;
        }
        #endregion

        #region Member methods
        /// <summary>
        /// Retrieve the list of cue events held in the element list of a cue
        /// </summary>
        /// <param name="xmlEls"></param>
        /// <returns></returns>
        /// 
        private List<CueEvent> GetCueEventList(XElement xmlEls)
        {
            List<CueEvent> myList = null;
            try
            {

                string cueListName = "CueEventList";
                // Three layouts are accepted in turn: a CueEventList child, then a MIDI child,
                // then CueEvent elements directly under ElementList.
                XElement xmlElemList = xmlEls.Element(cueListName);
                if (xmlElemList == null)
                {
                    cueListName = "MIDI";
                    xmlElemList = xmlEls.Element(cueListName);      // pre v 2.1  used the element "MIDI"
                    if (xmlElemList == null)
                        xmlElemList = xmlEls;                                 // Before this it was the root
                }
                if (xmlElemList != null)
                {
                    IEnumerable<XElement> entries = xmlElemList.Elements("CueEvent");
                    // A list with no CueEvent entries returns null, not an empty list.
                    if (entries != null && entries.Count() > 0)
                    {
                        myList = new List<CueEvent>();

                        foreach (XElement ele in entries)
                        {
                            // GetCueEvent returns null for an event it cannot parse, and that
                            // event is left out of the list.
                            CueEvent myEvent = GetCueEvent(ele);
                            if (myEvent != null) myList.Add(myEvent);
                        }
                    }
                }
            }
            catch (Exception ex) // To float up to our Listener
            {
                myList = null;
                Logger.Write(string.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.",
                    MethodBase.GetCurrentMethod().Name, ExceptionHelper.GetExceptionLine(ex), ex.ToString()));
            }
            return myList;
        }

        private List<CueFilterSelection> GetFilterSelectionList(XElement xmlEls)
        {
            List<CueFilterSelection> myList = null;
            try
            {
                // Note xml format is odd. We need to reference <ElementList><FilterSelection> root and go one element deeper!!  (sigh!)   
                IEnumerable<XElement> entries = xmlEls.Element("FilterSelection")?.Elements("Filter");
                if (entries != null && entries.Count() > 0)
                {
                    myList = new List<CueFilterSelection>();

                    foreach (XElement ele in entries)
                    {
                        CueFilterSelection myFilter;
                        // Each Selection array is sized by CueDescriptor.NumberOfChannels, so that
                        // value must be set before any cue is loaded.
                        myFilter = new CueFilterSelection();     // note default type
                        // need to decode the byte array and fill myFilter.Selection

                        byte[] valueArray = ele.Value != null ? Convert.FromBase64String(ele.Value) : null;

                        // Only the shorter of the stored bytes and the Selection length is copied;
                        // extra stored bytes are dropped and missing ones stay zero.
                        int copyCount = valueArray.Length <= myFilter.Selection.Length ? valueArray.Length : myFilter.Selection.Length;
                        if (valueArray != null)
                        {
                            for (int i = 0; i < copyCount; i++)
                                myFilter.Selection[i] = valueArray[i];
                        }

                        // need to get the 'Type' as an ulong (64 bit number )
                        XAttribute attribute = ele.Attribute("Type");
                        if (attribute != null)
                            myFilter.Type = Convert.ToUInt64(attribute.Value, 16);

                        myList.Add(myFilter);
                    }
                }
            }
            catch (Exception ex) // To float up to our Listener
            {
                myList = null;
                Logger.Write(string.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.",
                    MethodBase.GetCurrentMethod().Name, ExceptionHelper.GetExceptionLine(ex), ex.ToString()));
            }
            return myList;
        }

        /// <summary>
        /// Retrieve a single cue event from the range of envent defined in the MIDI element in the cue
        /// passed in.
        /// No event is returned if the entry for any one event is invalid
        /// </summary>
        /// <param name="xmlCueEventEl"></param>
        /// <returns>Single CueEvent</returns>
        /// 
        private CueEvent GetCueEvent(XElement xmlCueEventEl)
        {
            CueEvent myCueEvent = null;
            try
            {
                // An attribute that is absent leaves its field at the CueEvent default value.
                myCueEvent = new CueEvent();

                XAttribute attribute;
                if ( (attribute = xmlCueEventEl.Attribute("Code")) != null )
                    myCueEvent.Code = Convert.ToUInt32(attribute.Value, 16);

                if ((attribute = xmlCueEventEl.Attribute("Channel")) != null)
                    myCueEvent.ChannelNo = Convert.ToInt32(attribute.Value);

                if ((attribute = xmlCueEventEl.Attribute("Param1")) != null)
                    myCueEvent.Parameter1 = Convert.ToUInt32(attribute.Value);

                if ((attribute = xmlCueEventEl.Attribute("Param2")) != null)
                    myCueEvent.Parameter2 = Convert.ToUInt32(attribute.Value);

            }

            catch (Exception ex) // To float up to our calling parent sub routine 
            {
                myCueEvent = null;
                Logger.Write(string.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.",
                    MethodBase.GetCurrentMethod().Name, ExceptionHelper.GetExceptionLine(ex), ex.ToString()));
            }
            return myCueEvent;
        }
        #endregion
    }
}
