using System;

namespace LorroFen
{
    /// <summary>
    /// Static class to encapsulate the loading and updating of the EcoNova Settings
    /// NOTE: Ideally this class would have been written as a 'singleton' to provde 'read only'
    /// access to the values sotres in the user settings XML file. However when called from
    /// an applicationlayer object the static constructor would be called each time, and since
    /// there is nothing guaranteeing that the singleton would be instanciated, the copy, read 
    /// from the file in the constructor would be lost.
    /// </summary>
    public static class EcoProp
    {
        public enum ActiveOrSelected
        {
            Active = 0,
            Selected = 1
        }

        /// <summary>
        /// The value is held in memory only and is not written to the settings, so it starts as
        /// Active on every run.
        /// </summary>
        private static ActiveOrSelected activeOrSelected = ActiveOrSelected.Active;

        /// <summary>
        /// Set when we have backed up the user settings.
        /// </summary>
        public static  string BackUpPresent
        {
            get { return Settings.Default.BackUpPresent;  }
            set { Settings.Default.BackUpPresent = value; }
        }
        
        /// <summary>
        /// Main data location folder
        /// </summary>
        public static string DataLocation
        {
            get { return Settings.Default.DataLocation; }
        }

        public static string GalritraProjectsFolder
        {
            get { return Settings.Default.GalritraProjectsFolder; }
        }

        /// <summary>
        /// Slave rack routing folder location
        /// </summary>
        public static string GalritraSlaveRackRouting
        {
            get { return Settings.Default.SlaveRackRoutingFile; }
        }

        /// <summary>
        /// Temp file folder location
        /// </summary>
        public static string GalritraTempFolder
        {
            get { return Settings.Default.GalritraTempFolder; }
        }

        /// <summary>
        /// User setting file location
        /// </summary>
        public static string GalritraUserSettings
        {
            get { return Settings.Default.GalritraUserSettings; }
        }

        public static string GalritraUserDefinedLayers
        {
            get { return Settings.Default.GalritraUserDefinedLayers; }
        }

        public static string GalritraProjectsLocation
        {
            get { return Settings.Default.GalritraProjectsLocation; }
        }

        public static string CueDefaultFolderName
        {
            get { return Settings.Default.CueDefaultFolderName; }
        }

        public static string GalritraUserSettingsFile
        {
            get { return Settings.Default.UserSettingsFile; }
        }
        
        public static string GalritraRecallSafeSettingFile
        {
            get { return Settings.Default.RecallSafeSettingFile; }
        }
        // Cue file related settings
        public static string ConfigurationCue
        {
            get { return Settings.Default.ConfigurationCue; }
        }

        public static string CueSchemaFileName
        {
            get { return Settings.Default.CueSchemaFileName; }
            
        }
        
        public static string CurrentCueFolder
        {
            get { return Settings.Default.CurrentCueFolder; }
            set { Settings.Default.CurrentCueFolder = value; }
        }

        public static string TouchKeyData
        {
            get { return Settings.Default.TouchKeyData; }
        }

        public static string BusesKeyData
        {
            get { return Settings.Default.BusesKeyData; }
        }

        public static string ChannelsKeyData
        {
            get { return Settings.Default.ChannelsKeyData; }
        }

        // File path Derived properties
        public static string CueFileNmePrefix
        {
            get { return Settings.Default.CueFileNmePrefix; }
        }

        // Control properties relating to Show, Cue output data load sequencing
        public static bool EtypeLoad
        {
            get { return Settings.Default.EtypeLoad; }
            set { Settings.Default.EtypeLoad = value; }
        }

        #region "active Show" related properties
        //
        // Either set Selected or Active 'Show Data' for appls to reference use SelectLayout
        //

        /// <summary>
        /// A property to indicate are we loading data from the 'Active'  or the 'Selected' Proj/Show/cue
        ///
        /// This is a public interface so that can be set cue or channel dat from within a mesures module
        /// but access to both presets and layouts ia 'managed' with a call to SelectLayout
        /// </summary>
        public static ActiveOrSelected ActiveOrSelectedSw
        {
            get { return activeOrSelected; }
            set { activeOrSelected = value; }
        }
        
        public static string CurrentCueLocation
        {
            get { return Settings.Default.CurrentCueLocation; }
            set { Settings.Default.CurrentCueLocation = value; }
        }

        public static string CurrentCueName
        {
            get { return Settings.Default.CurrentCueName; }
            set { Settings.Default.CurrentCueName = value; }
        }

        public static string CurrentCueNumber
        {
            get { return Settings.Default.CurrentCueNumber; }
            set { Settings.Default.CurrentCueNumber = value; }
        }


        // project/show and cue values

        /// <summary>
        /// Update settings files.
        /// Each time this has been done will need to reload the settings, and reconstruct dependant variables
        /// </summary>
        public static string ProjectActiveLocation
        {
            get { return Settings.Default.CurrentProjectLocation; }
            set { Settings.Default.CurrentProjectLocation = value; }
        }

        public static string ProjectSelectedLocation
        {
            get { return Settings.Default.SelectedProjectLocation; }
            set { Settings.Default.SelectedProjectLocation = value; }
        }

        public static string ProjectActiveName
        {
            get { return Settings.Default.CurrentProjectName; }
            set
            {
                // The setting is stored before the event is raised, so handlers read the new name.
                Settings.Default.CurrentProjectName = value;
                if (RaiseCurrentProjectNameEvent != null)
                {
                    RaiseCurrentProjectNameEvent(null, EventArgs.Empty); // Event Purely for XSD Controller
                }
            }
        }

        public static event EventHandler RaiseCurrentProjectNameEvent;
        public static event EventHandler RaiseCurrentShowNameEvent;
        public static event EventHandler RaiseSelectedShowNameEvent;      


        public static string CurrentRecalledCue
        {
            get { return Settings.Default.CurrentRecalledCue; }
            set { Settings.Default.CurrentRecalledCue = value; }
        }
        
        // To do this is technically not 'clean' from an architectural
        // pov but seems less opbjectionable that an appli layer object acting
        // as the data repository for two classes within the data lsyer

        public static string ShowActiveLocation
        {
            get { return Settings.Default.CurrentShowLocation; }
            set
            {
                Settings.Default.CurrentShowLocation = value;
            }
        }

        public static string ShowActiveName
        {
            get { return Settings.Default.CurrentShowName; }
            set { Settings.Default.CurrentShowName = value;
                if (RaiseCurrentShowNameEvent != null)
                {
                    RaiseCurrentShowNameEvent(null, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The show settings, selected, loaded at startup and updated on click
        /// </summary>
        public static string ShowSelectedName
        {
            get { return Settings.Default.SelectedShowName; }
            set { Settings.Default.SelectedShowName = value;
                if (RaiseSelectedShowNameEvent != null)
                {
                    RaiseSelectedShowNameEvent(null, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Xpath to access the name o the last accessed show. Used to validate sacred /etype!!!!
        /// </summary>
        public static string CurrentShowNameXPath
        {
            get { return Settings.Default.currentShowNameXPath; }
        }

        public static string DefaultCueName
        {
            get { return Settings.Default.DefaultCueName; }
            set { Settings.Default.DefaultCueName = value; }
        }

        /// <summary>
        /// Folder to save mix engine preset bank files in
        /// </summary>
        public static string SettingsLIbraryFolder
        {
            get { return Settings.Default.SettingsLibraryFolder; }
            set { Settings.Default.SettingsLibraryFolder = value; }
        }

        public static string DefaultCueTime
        {
            get { return Settings.Default.DefaultCueTime; }
            set { Settings.Default.DefaultCueTime = value; }
        }

        public static string DefaultAutofadeUpTime
        {
            get { return Settings.Default.DefaultAutofadeUpTime;}
            set { Settings.Default.DefaultAutofadeUpTime = value; }
        }

        public static string DefaultAutofadeDownTime
        {
            get { return Settings.Default.DefaultAutofadeDownTime; }
            set { Settings.Default.DefaultAutofadeDownTime = value; }
        }

        public static uint DefaultCueReplayScope
        {
            get { return Convert.ToUInt32(Settings.Default.DefaultCueReplayScope, 16); }
            // The value is stored as lower-case hex with a "0x" prefix, for example 255 becomes
            // "0xff", and the getter parses it back with base 16.
            set { Settings.Default.DefaultCueReplayScope = "0x"+value.ToString("x"); }
        }

        /// <summary>
        /// Default Project name. 'Default'
        /// </summary>
        public static string DefaultProjectName
        {
            get { return Settings.Default.DefaultProjectName; }
        }

        public static string DefaultShowName
        {
            get { return Settings.Default.DefaultShowName; }
        }

        public static string DefaultSettingsDir
        {
            get { return Settings.Default.DefaultSettingsDir; }
        }

        public static string ParentDirLocation
        {
            get { return Settings.Default.ParentDirLocation; }
        }

        public static string DefaultShowLocation
        {
            get { return Settings.Default.DefaultShowLocation; }
        }

        public static string ProcessName
        {
            get { return Settings.Default.ProcessName; }
            set { Settings.Default.ProcessName = value; }
        }

        /// <summary>
        /// Whether to save the current cue contents on Galritra_Quit with the current show
        /// </summary>
        public static bool SaveCueEntry
        {
            get { return Settings.Default.SaveCueEntry; }
            set { Settings.Default.SaveCueEntry = value; }
        }

        public static string ShowSchemaFileName
        {
            get { return Settings.Default.ShowSchemaFileName; }
        }

        public static string SnapShotLocation
        {
            get { return Settings.Default.SnapShotLocation;}
        }

        public static string PreViewSnapShotLocation
        {
            get { return Settings.Default.PreViewSnapShotLocation; }
        }

        public static string DefaultSnapShotLocation
        {
            get { return Settings.Default.DefaultSnapShotLocation; }
        }

        public static string User1SnapShotLocation
        {
            get { return Settings.Default.User1SnapShotLocation; }
        }

        public static string User2SnapShotLocation
        {
            get { return Settings.Default.User2SnapShotLocation; }
        }

        public static bool PerformanceCounterCheck
        {
            get { return Settings.Default.PerformanceCounterCheck; }
        }

        #endregion

        /// <summary>
        /// Minimal check that the /eh/etypedata settings file is meaningful
        /// </summary>
        /// <returns>False if the etypedata seems OK</returns>
        /// <remarks>don't kill the link until we finish initialising</remarks>
        public static bool SanityCheck()
        {
            // A true result means the settings are at fault, the opposite of what the method name
            // might suggest.
            bool bAtFault = false;

            // Primary test, is the current show name available?
            if (string.IsNullOrEmpty(ProjectActiveName) || string.IsNullOrEmpty(ShowActiveName))
            {
                bAtFault = true;
            }
            else
            {
                // Each location must contain the active project name as a substring, and the show
                // and cue locations must also contain the show name.
                if (ProjectActiveLocation.IndexOf(ProjectActiveName) < 0)
                    bAtFault = true;

                if (ShowActiveLocation.IndexOf(ProjectActiveName) < 0 || ShowActiveLocation.IndexOf(ShowActiveName) < 0 )
                    bAtFault = true;

                if (CurrentCueLocation.IndexOf(ProjectActiveName) < 0 || CurrentCueLocation.IndexOf(ShowActiveName) < 0)
                    bAtFault = true;
            }

            // The selected project and show are cleared on every call, whatever the check finds,
            // so ShowSelectedName listeners are notified every time.
            ProjectSelectedLocation = string.Empty;
            ShowSelectedName = string.Empty;

            if (bAtFault)
            {
                // On a fault all active and selected names and locations are cleared, which raises
                // the project and show name events with empty values.
                ProjectActiveName = string.Empty;
                ProjectActiveLocation = string.Empty;
                ShowActiveName = string.Empty;
                ShowActiveLocation = string.Empty;
                ShowSelectedName = string.Empty;
                ProjectSelectedLocation = string.Empty;
            }

            return bAtFault;
        }

        public static void Save()
        {
            // Changes made through the setters stay in memory until Save writes them to the user
            // settings file.
            Settings.Default.Save();
        }

    }
}
