/*
 * Creates an empty XML settings file for one named channel inside a numbered cue folder.
 * SetFolderStruct uses EcoProp's active/selected switch to choose the project location and show
 * name, scans the show folder for subfolders starting with a given prefix, and creates the next
 * numbered one. EtypeXMLCreator calls SetFolderStruct only while ChannelsDir is null, then keeps
 * that folder, so later calls on the same instance write into it. Each file gets a "Channel" root
 * with a FileData element holding the entry assembly's major.minor version and the upper-cased
 * host name, plus empty sections for the channel type. An existing file is left as it is. Failures
 * are logged and returned as false or as a null folder.
 */
using SharedResources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Schema;

using System.Diagnostics;
using System.Text;

using System.IO;
using LorroFen;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Galritra.Data
{
    /// <summary>
    /// Each instance writes files for one channel name. Its ChannelsDir holds the cue folder that
    /// the instance's files go to, whether that folder was created on the first call or set by the
    /// caller beforehand.
    /// </summary>
    public class EtypeDefaultDataCreator
    {
        /// <summary>
        /// A null or empty name makes EtypeXMLCreator write nothing and still return true.
        /// </summary>
        public EtypeDefaultDataCreator(string channelName)
        {
            ChannelName = channelName;
        }

        /// <summary>
        /// ValidationEventHandler appends validation messages here. Nothing in this class reads or
        /// clears the builder, so messages pile up for as long as the instance lives.
        /// </summary>
        StringBuilder stringBuilder = new StringBuilder();
        
        DirectoryInfo _ChannelsDir;
        /// <summary>
        /// This is the folder the channel files are written to. If a caller sets it before
        /// EtypeXMLCreator runs, no new cue folder is created and the cueLocation out value stays
        /// empty.
        /// </summary>
        public DirectoryInfo ChannelsDir
        {
            get
            {
                return _ChannelsDir;
            }
            set
            {
                _ChannelsDir = value;
            }
        }

        /// <summary>
        /// ChannelName is used twice: as the root attribute value in the XML and as the part of the
        /// file name after the prefix.
        /// </summary>
        string ChannelName
        { get; set; }

        /// <summary>
        /// Every successful call creates a new folder numbered one above the highest existing
        /// number for cueFolder, so calling it twice gives two folders. Any exception, including a
        /// show folder that does not exist, is logged and turned into a null return. Callers must
        /// check for null.
        /// </summary>
        public static DirectoryInfo SetFolderStruct(string cueFolder)
        {
            // Debug.Assert only acts in debug builds. In release, a null prefix reaches the string
            // interpolation and Substring below, throws, and ends in the catch, which returns
            // null.
            Debug.Assert(!string.IsNullOrEmpty(cueFolder), "cueFolder is null or empty.");

            DirectoryInfo ret;

            try
            {
                // Only the root of the system directory is kept, so the show tree sits on the same
                // drive as the system directory. For example, "C:\Windows\System32" gives "C:\".
                string drive = new DirectoryInfo(Utils.SystemDirectory).Root.ToString();
                DirectoryInfo cueLocation = null;

                // Both values start empty so that a switch value other than Active or Selected
                // leaves them blank. Path.Combine skips empty segments, so an empty location puts
                // the show folder directly under the drive root.
                string activeOrSelectedLocation = string.Empty;
                string showActiveOrSelected = string.Empty;

                // Determine from where we should get to the shownames.
                switch (EcoProp.ActiveOrSelectedSw)
                {
                    case LorroFen.EcoProp.ActiveOrSelected.Active:
                        activeOrSelectedLocation = EcoProp.ProjectActiveLocation;
                        showActiveOrSelected = EcoProp.ShowActiveName;
                        break;
                    case LorroFen.EcoProp.ActiveOrSelected.Selected:
                        activeOrSelectedLocation = EcoProp.ProjectSelectedLocation;
                        showActiveOrSelected = EcoProp.ShowSelectedName;
                        break;
                    default:
                        // Ignore the other types.
                        break;
                } // end switch

                // An empty name, whether it came from EcoProp or from the default case of the
                // switch, falls back to the configured default show name.
                if (string.IsNullOrEmpty(showActiveOrSelected)) showActiveOrSelected = EcoProp.DefaultShowName;

                // The pattern "prefix*" matches subfolders whose names start with the prefix.
                // GetDirectories returns full paths, which is why the loop below splits off the
                // last segment.
                string[] cueFolders = Directory.GetDirectories(Path.Combine(drive, activeOrSelectedLocation, showActiveOrSelected), $"{cueFolder}*");

                // If no folder matches, numbering starts at 1, so the first folder for prefix
                // "Cue" is "Cue1".
                if (cueFolders.Length == 0)
                {
                    // This would still be an impossible situation.
                    cueLocation = Directory.CreateDirectory(Path.Combine(Path.Combine(drive, activeOrSelectedLocation, showActiveOrSelected), $"{cueFolder}1"));
                }
                else
                {
                    // Holds only the suffixes that parse as integers. Folders with non-numeric
                    // suffixes never reach this list.
                    List<int> cueNumbers = new List<int>();
                    foreach (string dir in cueFolders)
                    {
                        // Takes the last path segment and strips the cueFolder prefix, whatever
                        // its letter case, to get the number, e.g. "Cue7" gives 7. A matching
                        // folder whose suffix is not an integer, such as "CueOld", is skipped.
                        int cueNumber;
                        if (int.TryParse(dir.Split(Path.DirectorySeparatorChar).Last().Substring(cueFolder.Length), out cueNumber))
                            cueNumbers.Add(cueNumber);
                    }
                    // DefaultIfEmpty makes Max return 0 when no suffix parsed, so folders "CueOld"
                    // alone lead to "Cue1". With "Cue3" and "Cue7", Max is 7 and "Cue8" is
                    // created. Gaps in the numbering are never filled.
                    cueLocation = Directory.CreateDirectory(Path.Combine(drive, activeOrSelectedLocation, showActiveOrSelected, $"{cueFolder}{cueNumbers.DefaultIfEmpty().Max() + 1}"));
                }

                // This assert only runs in debug builds. A returned folder always comes from
                // CreateDirectory, which gives back a non-null DirectoryInfo when it succeeds.
                Debug.Assert(cueLocation != null, "Could not create cue folder!");
                ret = cueLocation;
            } // end try
            catch (Exception ex)
            {
                // Catch all other exceptions.
                Logger.Write($"Exception {ex}", EcoProp.ProcessName, 0, 0, System.Diagnostics.TraceEventType.Critical);
                // Null signals failure to the caller. In EtypeXMLCreator it makes the
                // ChannelsDir.Name access throw, and that method's own catch then returns false.
                ret = null;
            } // end catch    

            return ret;

        } // end method.

        /// <summary>
        /// Returns false only when an exception is caught. It returns true when ChannelName is
        /// empty, when the file already exists, and after a successful save. cueLocation holds the
        /// new folder name only on the call that created the folder, and is empty on every other
        /// path.
        /// </summary>
        public bool EtypeXMLCreator(SharedResources.StaticCueData.ChannelType type, out string cueLocation)
        {
            cueLocation = string.Empty;

            if (!string.IsNullOrEmpty(ChannelName))
            {
                try
                {
                    // The folder is created only on the first call of an instance. Later channels
                    // of the same instance share it instead of each getting a new numbered cue
                    // folder.
                    if (ChannelsDir == null)
                    {
                        ChannelsDir = SetFolderStruct(EcoProp.CueDefaultFolderName);
                        cueLocation = ChannelsDir.Name;
                        // The folder name is published through EcoProp, so other code can find the
                        // cue folder this instance created.
                        EcoProp.CurrentCueFolder = ChannelsDir.Name;
                    }

                    Assembly thisAssem = Assembly.GetEntryAssembly();
                    AssemblyName thisAssemName = thisAssem.GetName();
                    int major = thisAssemName.Version.Major;
                    int minor = thisAssemName.Version.Minor;
                    string assemVersion = $"{major}.{minor}";

                    // The host name is upper-cased so the Console attribute has the same casing
                    // whatever the host reports.
                    string consoleName = System.Net.Dns.GetHostName().ToUpper();

                    // The Etype file name.
                    string fileName = Path.Combine(ChannelsDir.FullName, string.Format("{0}{1}.xml", Settings.Default.CueFileNmePrefix, ChannelName));

                    // An existing file is never overwritten, so running again keeps data that was
                    // already saved in it. That path still returns true.
                    if (!File.Exists(fileName))
                    {
                        XDocument xml = null;

                        // Input and Output roots name the channel through InputChannelName or
                        // OutputChannelName. Every other type uses a plain Name attribute.
                        switch (type)
                        {
                            case StaticCueData.ChannelType.Input:
                                // Input files get an empty UserChannelName under InputGain, plus
                                // empty sections for fader, EQ, bus, device, pan, dynamics and
                                // VCA.
                                xml = new XDocument(
                                    new XElement("Channel",
                                        new XAttribute("InputChannelName", ChannelName),
                                        new XElement("FileData",
                                            new XAttribute("Version", assemVersion),
                                            new XAttribute("Console", consoleName)
                                        ),
                                        new XElement("InputGain",
                                            new XElement("UserChannelName", "")
                                        ),
                                        new XElement("InputFader"),
                                        new XElement("IpEQSequence"),
                                        new XElement("OpEQSequence"),
                                        new XElement("InputBus"),
                                        new XElement("AudioDevice"),
                                        new XElement("InputPan"),
                                        new XElement("DynSequence"),
                                        new XElement("InputVca")
                                    )
                                );

                                break;
                            case StaticCueData.ChannelType.Output:
                                // Output files carry their own set of empty sections, including
                                // GEQ and OutputGainTrim, and share only OpEQSequence with the
                                // input layout.
                                xml = new XDocument(
                                    new XElement("Channel",
                                        new XAttribute("OutputChannelName", ChannelName),
                                        new XElement("FileData",
                                            new XAttribute("Version", assemVersion),
                                            new XAttribute("Console", consoleName)
                                        ),
                                        new XElement("OutputFader"),
                                        new XElement("OpEQSequence"),
                                        new XElement("OutputBus"),
                                        new XElement("OutputPan"),
                                        new XElement("OutputGainTrim"),
                                        new XElement("GEQ"),
                                        new XElement("OutputDynSequence")
                                    )
                                );
                                break;
                            case StaticCueData.ChannelType.AudioDevice:
                                // From this case down, every type uses the same shape: a Name
                                // attribute, FileData, and one empty element named after the type.
                                xml = new XDocument(
                                    new XElement("Channel",
                                        new XAttribute("Name", ChannelName),
                                        new XElement("FileData",
                                            new XAttribute("Version", assemVersion),
                                            new XAttribute("Console", consoleName)
                                        ),
                                        new XElement("AudioDevice")
                                    )
                                );
                                break;
                            case StaticCueData.ChannelType.VcaGroupController:
                                xml = new XDocument(
                                    new XElement("Channel",
                                        new XAttribute("Name", ChannelName),
                                        new XElement("FileData",
                                            new XAttribute("Version", assemVersion),
                                            new XAttribute("Console", consoleName)
                                        ),
                                        new XElement("VcaGroupControllers")
                                    )
                                );
                                break;
                            case StaticCueData.ChannelType.MuteGroupController:
                                xml = new XDocument(
                                    new XElement("Channel",
                                        new XAttribute("Name", ChannelName),
                                        new XElement("FileData",
                                            new XAttribute("Version", assemVersion),
                                            new XAttribute("Console", consoleName)
                                        ),
                                        new XElement("MuteGroupControllers")
                                    )
                                );
                                break;
                            case StaticCueData.ChannelType.DelayGroupController:
                                xml = new XDocument(
                                    new XElement("Channel",
                                        new XAttribute("Name", ChannelName),
                                        new XElement("FileData",
                                            new XAttribute("Version", assemVersion),
                                            new XAttribute("Console", consoleName)
                                        ),
                                        new XElement("DelayGroupControllers")
                                    )
                                );
                                break;
                            case StaticCueData.ChannelType.VcaGroup:
                                xml = new XDocument(
                                    new XElement("Channel",
                                        new XAttribute("Name", ChannelName),
                                        new XElement("FileData",
                                            new XAttribute("Version", assemVersion),
                                            new XAttribute("Console", consoleName)
                                        ),
                                        new XElement("VcaGroup")
                                    )
                                );
                                break;
                            case StaticCueData.ChannelType.DelayGroup:
                                xml = new XDocument(
                                    new XElement("Channel",
                                        new XAttribute("Name", ChannelName),
                                        new XElement("FileData",
                                            new XAttribute("Version", assemVersion),
                                            new XAttribute("Console", consoleName)
                                        ),
                                        new XElement("DelayGroup")
                                    )
                                );
                                break;
                            case StaticCueData.ChannelType.MuteGroup:
                                xml = new XDocument(
                                    new XElement("Channel",
                                        new XAttribute("Name", ChannelName),
                                        new XElement("FileData",
                                            new XAttribute("Version", assemVersion),
                                            new XAttribute("Console", consoleName)
                                        ),
                                        new XElement("MuteGroup")
                                    )
                                );
                                break;
                            case StaticCueData.ChannelType.SingleFxUnit:
                                xml = new XDocument(
                                    new XElement("Channel",
                                        new XAttribute("Name", ChannelName),
                                        new XElement("FileData",
                                            new XAttribute("Version", assemVersion),
                                            new XAttribute("Console", consoleName)
                                        ),
                                        new XElement("SingleFxUnit")
                                    )
                                );
                                break;
                            case StaticCueData.ChannelType.SingleFxReverb:
                                xml = new XDocument(
                                    new XElement("Channel",
                                        new XAttribute("Name", ChannelName),
                                        new XElement("FileData",
                                            new XAttribute("Version", assemVersion),
                                            new XAttribute("Console", consoleName)
                                        ),
                                        new XElement("SingleFxReverb")
                                    )
                                );
                                break;
                            case StaticCueData.ChannelType.SingleFxModulation:
                                xml = new XDocument(
                                    new XElement("Channel",
                                        new XAttribute("Name", ChannelName),
                                        new XElement("FileData",
                                            new XAttribute("Version", assemVersion),
                                            new XAttribute("Console", consoleName)
                                        ),
                                        new XElement("SingleFxModulation")
                                    )
                                );
                                break;
                            case StaticCueData.ChannelType.SingleFxDelay:
                                xml = new XDocument(
                                    new XElement("Channel",
                                        new XAttribute("Name", ChannelName),
                                        new XElement("FileData",
                                            new XAttribute("Version", assemVersion),
                                            new XAttribute("Console", consoleName)
                                        ),
                                        new XElement("SingleFxDelay")
                                    )
                                );
                                break;
                            case StaticCueData.ChannelType.AudioRack:
                                xml = new XDocument(
                                    new XElement("Channel",
                                        new XAttribute("Name", ChannelName),
                                        new XElement("FileData",
                                            new XAttribute("Version", assemVersion),
                                            new XAttribute("Console", consoleName)
                                        ),
                                        new XElement("AudioRack")
                                    )
                                );
                                break;
                            case StaticCueData.ChannelType.AesSettings:
                                xml = new XDocument(
                                    new XElement("Channel",
                                        new XAttribute("Name", ChannelName),
                                        new XElement("FileData",
                                            new XAttribute("Version", assemVersion),
                                            new XAttribute("Console", consoleName)
                                        ),
                                        new XElement("AesSettings")
                                    )
                                );
                                break;
                            // An unlisted type leaves xml null. The Save call below then throws,
                            // and the catch returns false without writing a file.
                            default:
                                Debug.Assert(false, "Unexpected switch case!");
                                break;
                        } // end switch                               
                        Debug.Assert(fileName != null);
                        // The document is written under ChannelsDir with the prefix from
                        // Settings.Default followed by the channel name and ".xml".
                        xml.Save(fileName);
                    } // if
                } // end try
                catch (Exception ex)
                {
                    // The error goes to the log under the "Exception" category and also to the
                    // console. It is not rethrown, so the caller only sees the false return.
                    Logger.Write(ex.ToString(), "Exception", 0, 0, System.Diagnostics.TraceEventType.Critical);
                    Console.WriteLine(string.Format("Error in creating default Etype file due to {0}.", ex.ToString()));
                    return false;
                } // end catch
            } // if

            // This is also reached when ChannelName is empty, in which case nothing was written.
            return true;
        }

        /// <summary>
        /// The signature matches the schema ValidationEventHandler delegate. Each message is added
        /// to stringBuilder with a "Validation error: " prefix.
        /// </summary>
        private void ValidationEventHandler(object sender, ValidationEventArgs args)
        {
            stringBuilder.Append("Validation error: " + args.Message);
        }
    }
}
