/*
 * Converts settings-library commands between objects and XML Message elements, in both directions.
 * The XElement constructor reads MsgType and Type, and Direction for a listing. It then calls the
 * private Get readers that the command kind needs. Each reader fills one or two properties from
 * the CMD child and reports success, and IsValid ends true only if every reader called succeeded.
 * GenerateXmlCommand goes the other way: it builds a Message from whatever properties are set, so
 * outgoing commands are made with the parameterless constructor and property initializers.
 * Failures inside the readers and the generator are logged and returned as false or null rather
 * than thrown.
 */
using System;
using System.Xml.Linq;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace LorroFen
{
    /// <summary>
    /// Properties that a command kind does not use keep their defaults, and that kind neither
    /// parses nor writes them.
    /// </summary>
    [Serializable]
    public class SettingsLibCommand
    {
        #region public enums
        /// <summary>
        /// REQUEST is the zero value, so a command that never sets CommandDirection reads as
        /// REQUEST.
        /// </summary>
        public enum Direction { REQUEST, REPLY };
        /// <summary>
        /// Values travel by name: the MsgType attribute carries the member name spelled exactly as
        /// here. DIR_LISTING is the zero value, so a command made with the parameterless
        /// constructor is a listing until CommandType is set.
        /// </summary>
        public enum SettingsCommand { DIR_LISTING, UPDATE_ITEM, RECALL_ITEM, NEW_ITEM, RENAME_ITEM, DELETE_ITEM, LOCK_ITEM };
        /// <summary>
        /// Each member is a distinct bit so values combine with |; for example FX_DELAY | DYN_GATE
        /// is 0x14. ALL has a bit of its own rather than being the OR of the others.
        /// </summary>
        [FlagsAttribute]
        public enum RecallOptionType : uint
        {
            FX_MODULATION         = 0x00001,
            FX_REVEBERATION       = 0x00002,
            FX_DELAY              = 0x00004,
            DYN_COMPRESSION       = 0x00008,
            DYN_GATE              = 0x00010,
            ALL                   = 0x00020
        };
        #endregion public enums

        #region fields and constants
        /// <summary>
        /// Element and attribute names of the message format; parsing and generation share them so
        /// the two stay in step.
        /// </summary>
        private const string STR_Message = "Message";
        private const string STR_Direction = "Direction";
        private const string STR_MsgType = "MsgType";
        private const string STR_CMD = "CMD";
        private const string STR_Type = "Type";
        private const string STR_Channel = "Channel";
        private const string STR_ChannelType = "ChannelType";
        private const string STR_ItemNo = "ItemNo";
        private const string STR_Name = "Name";
        private const string STR_Locked = "Locked";
        private const string STR_Description = "Description";
        private const string STR_RecallFilter = "RecallFilter";
        #endregion fields and constants

        #region constructors

        /// <summary>
        /// Used to build an outgoing command with property initializers; IsValid stays false
        /// because only the parsing constructor sets it.
        /// </summary>
        public SettingsLibCommand()
        {
        }

        /// <summary>
        /// Parses an incoming Message element. The reads of MsgType, Direction and Type sit outside
        /// any try, so a missing attribute throws out of the constructor, while an unknown name
        /// returns early with IsValid false.
        /// </summary>
        public SettingsLibCommand(XElement xCommand)
        {
            IsValid = false;
            string temp = xCommand.Attribute(STR_MsgType).Value;
            // IsDefined on a string matches member names only and is case-sensitive, so
            // "dir_listing" or a numeric "0" is rejected.
            if (Enum.IsDefined(typeof(SettingsCommand), temp) == false)
                return;
            else
                CommandType = (SettingsCommand)Enum.Parse(typeof(SettingsCommand), temp);

            if(CommandType == SettingsCommand.DIR_LISTING)
            {
                // only a listing command has a direction
                String strDirection = xCommand.Attribute(STR_Direction).Value;
                if (Enum.IsDefined(typeof(Direction), strDirection) == false)
                    return;
                else
                    CommandDirection = (Direction)Enum.Parse(typeof(Direction), strDirection);
            }

            // Type is required for every command kind, not only listings.
            string tempType = xCommand.Attribute(STR_Type).Value;
            if (Enum.IsDefined(typeof(SettingsLibItem.Types), tempType) == false)
                return;
            else
                SettingsType = (SettingsLibItem.Types)Enum.Parse(typeof(SettingsLibItem.Types), tempType);


            // all good to this point - parse all the command specific fields
            bool bCommandIsValid = true;
            // Each case calls only the readers its kind needs; && short-circuits, so after the
            // first failing reader the rest are skipped and their properties keep their defaults.
            switch (CommandType)
            {
                case SettingsCommand.DIR_LISTING:
                    break;
                case SettingsCommand.UPDATE_ITEM:
                    {
                        bCommandIsValid = bCommandIsValid && GetChannelNumber(xCommand);
                        bCommandIsValid = bCommandIsValid && GetChannelType(xCommand);
                        bCommandIsValid = bCommandIsValid && GetItemNumber(xCommand);
                    }
                    break;
                case SettingsCommand.RECALL_ITEM:
                    {
                        bCommandIsValid = bCommandIsValid && GetChannelNumber(xCommand);
                        bCommandIsValid = bCommandIsValid && GetChannelType(xCommand);
                        bCommandIsValid = bCommandIsValid && GetItemNumber(xCommand);
                        // RECALL_ITEM is the only kind whose parsing reads RecallFilter.
                        bCommandIsValid = bCommandIsValid && GetRecallFilter(xCommand);
                    }
                    break;
                case SettingsCommand.NEW_ITEM:
                    {
                        bCommandIsValid = bCommandIsValid && GetChannelNumber(xCommand);
                        bCommandIsValid = bCommandIsValid && GetChannelType(xCommand);
                        bCommandIsValid = bCommandIsValid && GetNames(xCommand);
                    }
                    break;
                case SettingsCommand.RENAME_ITEM:
                    {
                        bCommandIsValid = bCommandIsValid && GetItemNumber(xCommand);
                        bCommandIsValid = bCommandIsValid && GetNames(xCommand);
                    }
                    break;
                case SettingsCommand.DELETE_ITEM:
                    {
                        // Plain assignment behaves like the && form because bCommandIsValid is
                        // still true at this point.
                        bCommandIsValid = GetItemNumber(xCommand);
                    }
                    break;
                case SettingsCommand.LOCK_ITEM:
                    {
                        bCommandIsValid = bCommandIsValid && GetItemNumber(xCommand);
                        // GetLockState reads ItemNo as well as Locked, so ItemNumber is set twice
                        // from the same attribute.
                        bCommandIsValid = bCommandIsValid && GetLockState(xCommand);
                    }
                    break;
            }

            // Properties read before a failing reader keep their parsed values even though the
            // command ends up invalid.
            IsValid = bCommandIsValid;
         }

        #endregion constructors

        #region public properties

        /// <summary>
        /// The setter is private, so only the parsing constructor decides validity.
        /// </summary>
        public Boolean IsValid { get; private set; } 
        public SettingsCommand CommandType { get; set; }
        public Direction CommandDirection { get; set; }
        public SettingsLibItem.Types SettingsType { get; set; }
        public int ItemNumber { get; set; }
        public int ChannelNumber { get; set; }
        public SettingsLibManager.ChannelType ChannelType { get; set; }
        public Boolean LockState { get; set; }
        /// <summary>
        /// Held as a plain 32-bit mask rather than as RecallOptionType; on the wire it is eight hex
        /// digits.
        /// </summary>
        public UInt32 RecallFilter { get; set; }
        public String Name { get; set; }
        public String Description { get; set; }
        #endregion propertes

        #region public methods
        /// <summary>
        /// Builds a Message from the current properties and returns null if anything throws. One
        /// case is a CommandType or SettingsType outside its enum: Enum.GetName gives null, which
        /// XAttribute rejects. Another is a null Name or Description on NEW_ITEM or RENAME_ITEM.
        /// </summary>
        public XElement GenerateXmlCommand()
        {
            XElement xCommand = null;
            // this should be one of several commands as described in the GALRITRA - CWB/LCB Interface Control Document
            try
            {
                xCommand = new XElement(STR_Message,
                            new XAttribute(STR_MsgType, Enum.GetName(typeof(SettingsCommand), CommandType)),
                            new XAttribute(STR_Type, Enum.GetName(typeof(SettingsLibItem.Types), SettingsType))
                            );

                switch (CommandType)
                {
                    case SettingsCommand.DIR_LISTING:
                        // The enum value is written as its member name, e.g. REPLY, which the
                        // parsing constructor accepts back.
                        xCommand.Add(new XAttribute(STR_Direction, CommandDirection)
                        );
                        break;
                    case SettingsCommand.UPDATE_ITEM:
                    // UPDATE_ITEM shares this branch, so it also writes RecallFilter even though
                    // parsing an UPDATE_ITEM does not read it.
                    case SettingsCommand.RECALL_ITEM:
                        // X8 pads to eight upper-case hex digits: a filter of 27 becomes
                        // "0x0000001B". GetRecallFilter reads this back because base-16 Convert
                        // accepts the 0x prefix.
                        string sFilter = string.Format("0x{0:X8}", RecallFilter);
                        xCommand.Add(
                            new XElement(STR_CMD,
                                new XAttribute(STR_ItemNo, ItemNumber),
                                new XAttribute(STR_Channel, ChannelNumber),
                                new XAttribute(STR_ChannelType, ChannelType),
                                new XAttribute(STR_RecallFilter, sFilter)
                            )
                        );
                        break;
                    case SettingsCommand.NEW_ITEM:
                        xCommand.Add(
                            new XElement(STR_CMD,
                                new XAttribute(STR_Channel, ChannelNumber),
                                new XAttribute(STR_ChannelType, ChannelType),
                                new XAttribute(STR_Name, Name),
                                new XAttribute(STR_Description, Description)
                            )
                        );
                        break;
                    case SettingsCommand.RENAME_ITEM:
                        xCommand.Add(
                            new XElement(STR_CMD,
                                new XAttribute(STR_ItemNo, ItemNumber),
                                new XAttribute(STR_Name, Name),
                                new XAttribute(STR_Description, Description)
                            )
                        );
                        break;
                    case SettingsCommand.DELETE_ITEM:
                        xCommand.Add(
                            new XElement(STR_CMD,
                                new XAttribute(STR_ItemNo, ItemNumber)
                            )
                        );
                        break;
                    case SettingsCommand.LOCK_ITEM:
                        // XAttribute writes a bool as lowercase "true" or "false", which
                        // Boolean.Parse in GetLockState accepts.
                        xCommand.Add(
                            new XElement(STR_CMD,
                                new XAttribute(STR_ItemNo, ItemNumber),
                                new XAttribute(STR_Locked, LockState)
                            )
                        );
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Drops a partly built element, so callers get either a complete message or null.
                xCommand = null;
                Logger.Write(String.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", System.Reflection.MethodInfo.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString()));
            }

            return xCommand;
        }
        #endregion public methods

        #region private methods

        /// <summary>
        /// Reads Name and Description from the CMD child, and both must be present. A missing CMD
        /// element or attribute throws a NullReferenceException, which is logged, and false is
        /// returned; Name may already be set when only Description is missing.
        /// </summary>
        private bool GetNames(XElement xCommand)
        {
            bool bRetVal = false;
            try
            {
                Name = xCommand.Element(STR_CMD).Attribute(STR_Name).Value;
                Description = xCommand.Element(STR_CMD).Attribute(STR_Description).Value;
                bRetVal = true;
            }
            catch (Exception ex)
            { Logger.Write(String.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", System.Reflection.MethodInfo.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString())); }
            return bRetVal;
        }

        private bool GetChannelNumber(XElement xCommand)
        {
            bool bRetVal = false;
            try
            {
                // Invariant culture keeps number parsing independent of the machine locale; text
                // such as "3a" or a value beyond Int32 throws, and false is returned.
                ChannelNumber = Int32.Parse(xCommand.Element(STR_CMD).Attribute(STR_Channel).Value, CultureInfo.InvariantCulture);
                bRetVal = true;
            }
            catch (Exception ex)
            { Logger.Write(String.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", System.Reflection.MethodInfo.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString())); }
            return bRetVal;
        }


        private bool GetChannelType(XElement xCommand)
        {
            bool bRetVal = false;
            try
            {
                string temp = xCommand.Element(STR_CMD).Attribute(STR_ChannelType).Value;
                // Enum.Parse is case-sensitive here and throws on an unknown name, which the catch
                // turns into false.
                ChannelType = (SettingsLibManager.ChannelType)Enum.Parse(typeof(SettingsLibManager.ChannelType), temp);
                bRetVal = true;
            }
            catch (Exception ex)
            { Logger.Write(String.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", System.Reflection.MethodInfo.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString())); }
           return bRetVal;
        }



        private bool GetItemNumber(XElement xCommand)
        {
            bool bRetVal = false;
            try
            {
                // Same pattern as GetChannelNumber, applied to the ItemNo attribute.
                ItemNumber = Int32.Parse(xCommand.Element(STR_CMD).Attribute(STR_ItemNo).Value, CultureInfo.InvariantCulture);
                bRetVal = true;
            }
            catch (Exception ex)
            { Logger.Write(String.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", System.Reflection.MethodInfo.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString())); }
            return bRetVal;
        }

        private bool GetLockState(XElement xCommand)
        {
            bool bRetVal = false;
            try
            {
                ItemNumber = Int32.Parse(xCommand.Element(STR_CMD).Attribute(STR_ItemNo).Value, CultureInfo.InvariantCulture);
                // Boolean.Parse accepts "true" or "false" in any case and with surrounding
                // whitespace, and throws on anything else such as "1".
                LockState = Boolean.Parse(xCommand.Element(STR_CMD).Attribute(STR_Locked).Value);
                bRetVal = true;
            }
            catch (Exception ex)
            { Logger.Write(String.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", System.Reflection.MethodInfo.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString())); }
            return bRetVal;
        }

        private bool GetRecallFilter(XElement xCommand)
        {
            bool bRetVal = false;
            try
            {
                // our dotnet version for LCB doesnt' support CultureInfo in convert which is ok for hex strings
                RecallFilter = Convert.ToUInt32(xCommand.Element(STR_CMD).Attribute(STR_RecallFilter).Value, 16/*hex*/);
                bRetVal = true;
            }
            catch (Exception ex)
            { Logger.Write(String.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", System.Reflection.MethodInfo.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString())); }
            return bRetVal;
        }

        #endregion private methods

    }
}
