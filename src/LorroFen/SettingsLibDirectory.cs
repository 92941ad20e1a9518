/*
 * Keeps one settings library, for a single item type, as an in-memory list. The list is mirrored
 * to an XML directory file in the library folder, with one XML settings file per item. The
 * constructor finds or creates the folder and directory file, loads the entries and sets
 * NextNumber one above the highest number seen. AddEntry, DeleteEntry, RenameEntry and
 * SetEntryLockState change the list first and then rewrite the whole directory file through
 * UpdateDirectoryFile and ItemListToXML. AddEntry and DeleteEntry also create or delete the item's
 * settings file. CreateDirectoryListing wraps the same list in a SettingsLibCommand listing reply,
 * and errors are logged and returned as false, -1 or null.
 */
using System;
using System.IO;
using System.Xml.Linq;
using LorroFen;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Globalization;
using System.Reflection;
using System.Diagnostics;
using System.Linq;

namespace LorroFen
{
    public class SettingsLibDirectory
    {
        public const int MAX_ITEM_NAME_LENGTH = 30;
        public const int MAX_ITEM_DESCRIPTION_LENGTH = 180;

        private const string STR_SettingsLibrary = "SettingsLibrary";
        private const string STR_Type = "Type";
        private const string STR_Number = "Number";
        private const string STR_Name = "Name";
        private const string STR_Description = "Description";
        private const string STR_Locked = "Locked"; 
        /// <summary>
        /// Names of embedded template resources, looked up as the assembly name, then
        /// ".SettingsLibrary.", then the file name.
        /// </summary>
        private const string STR_XMLSettingsDirectory = "XMLSettingsDirectory.xml";
        private const string STR_XMLSettingsFile = "XMLSettingsFile.xml";
        /// <summary>
        /// Prefix placed before the template in each per-item settings file name.
        /// </summary>
        private const string STR_Etype = "Etype";
        private const string STR_Message = "Message";
        private const string STR_DirItem = "DirItem";
        private const string STR_MsgType = "MsgType";

        #region Constructors
        /// <summary>
        /// Any exception while locating or reading the directory is logged and swallowed, so the
        /// object is always constructed; entries read before a failure stay in ItemList and
        /// NextNumber reflects them.
        /// </summary>
        public SettingsLibDirectory(SettingsLibItem.Types type, string fileNameTemplate)
        {
            Type = type;
            FileNameTemplate = fileNameTemplate;
            NextNumber = 0;
            ItemList = new List<SettingsLibItem>();

            try
            {
                XElement  x = null;
                // Passing true creates missing folders. On an exception the method returns an
                // empty string, and Path.Combine then gives a bare file name relative to the
                // working directory.
                string path = GetLibraryFolder(true);
                // Example: a template of "Eq" gives Eq_Dir.xml inside the library folder.
                FullDirectoryPath = System.IO.Path.Combine(path, fileNameTemplate + "_Dir.xml");
                if(!File.Exists(FullDirectoryPath))
                {
                    // Writes the embedded template to disk and returns it; a null return makes the
                    // loop below throw, which leaves the list empty.
                    x = CreateNewSettingsDirectoryFile();
                }
                else
                {
                    x = XElement.Load(FullDirectoryPath);
                }
                // Each item needs a Number attribute; a missing Name or Description reads as empty
                // and a missing Locked reads as false.
                IEnumerable<XElement> items = from el in x.Elements() select el;
                // Every child element is taken as an entry whatever its name, and the first one
                // that fails to parse ends the load.
                foreach (XElement xItem in items)
                {
                    // Convert.ToBoolean accepts "True" or "false" in any case, matching what
                    // ItemListToXML writes, and throws on other text.
                    SettingsLibItem item = new SettingsLibItem()
                    {
                        Number = Int32.Parse(xItem.Attribute(STR_Number).Value, CultureInfo.InvariantCulture),
                        Name = xItem.Element(STR_Name) != null ? xItem.Element(STR_Name).Value : String.Empty,
                        Description = xItem.Element(STR_Description) != null ? xItem.Element(STR_Description).Value: String.Empty,
                        Locked = xItem.Element(STR_Locked) != null ? Convert.ToBoolean(xItem.Element(STR_Locked).Value) : false,
                    };
                    ItemList.Add(item);
                    // Keeps NextNumber one past the highest number, not the count: entries 0, 3
                    // and 7 give 8, and an empty directory leaves 0, so numbers freed by deletion
                    // are not handed out again.
                    if (item.Number >= NextNumber)
                        NextNumber = item.Number + 1;
                }
            }
           catch (Exception ex)
            { Logger.Write(String.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", System.Reflection.MethodInfo.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString())); }
        }
        #endregion Constructors

        #region Properties
        public SettingsLibItem.Types Type { get; set; }
        internal string FileNameTemplate { get; set; }
        /// <summary>
        /// The number AddEntry gives the next new item; no method here lowers it.
        /// </summary>
        internal int NextNumber { get; set; }
        /// <summary>
        /// The directory file is rewritten from this list after each change.
        /// </summary>
        private List<SettingsLibItem> ItemList { get; set; }
        public string FullDirectoryPath { get; private set; }

        // for LCB 
        public static string LibraryFolder
        {
            // Same path as GetLibraryFolder but never creates anything: null unless both the
            // parent folder and the library folder already exist.
            get
            {
                string retVal = null;
                DirectoryInfo sysDirInfo = new DirectoryInfo(SharedResources.Utils.SystemDirectory);
                // The parent folder sits under the root of the drive that holds
                // SharedResources.Utils.SystemDirectory.
                string root = System.IO.Path.Combine(sysDirInfo.Root.Name, EcoProp.ParentDirLocation);
                if (Directory.Exists(root))
                {
                    string libraryPath = System.IO.Path.Combine(root, EcoProp.SettingsLIbraryFolder);
                    if(Directory.Exists(libraryPath))
                        retVal = libraryPath;
                }
                return retVal;
            }
        }
        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Returns the library folder path, creating the parent and library folders when createFlag
        /// is true. Without the flag it returns null as soon as either folder is missing; on an
        /// exception it returns an empty string instead, so callers see two different failure
        /// values.
        /// </summary>
        public static string GetLibraryFolder(bool createFlag = false)
        {
            string retVal;

            try
            {
                DirectoryInfo sysDirInfo = new DirectoryInfo(SharedResources.Utils.SystemDirectory);
                string path = System.IO.Path.Combine(sysDirInfo.Root.Name, EcoProp.ParentDirLocation);
                if (!Directory.Exists(path))
                {
                    if (createFlag == false)
                        return null;
                    Directory.CreateDirectory(path);
                }
                path = System.IO.Path.Combine(path, EcoProp.SettingsLIbraryFolder);
                if (!Directory.Exists(path))
                {
                    if (createFlag == false)
                        return null;
                    Directory.CreateDirectory(path);
                }
                retVal = path;
            }
           catch (Exception ex)
           {
                Logger.Write(String.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", System.Reflection.MethodInfo.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString()));
                retVal = string.Empty;
            }
           return retVal;
        }

        /// <summary>
        /// Saves the type-specific template to FullDirectoryPath and returns it, or null on any
        /// failure, including a null template from GetDirectoryTemplate.
        /// </summary>
        private XElement CreateNewSettingsDirectoryFile()
        {
            XElement x;
            try
            {
                x = GetDirectoryTemplate(Type);

                x.Save(FullDirectoryPath);
            }
           catch (Exception ex)
            {
                Logger.Write(String.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", MethodInfo.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString()));
                x = null;
            }
            return x;
        }

        /// <summary>
        /// Builds the reply to a listing request. CommandType stays at its default, DIR_LISTING, so
        /// GenerateXmlCommand adds the Direction attribute; if that call returns null,
        /// ItemListToXML throws, the error is logged and null is returned.
        /// </summary>
        public XElement CreateDirectoryListing()
        {
            XElement retVal = null;
            try
            {
                // general header for this command
                SettingsLibCommand command = new SettingsLibCommand
                {
                    SettingsType = Type, 
                    CommandDirection = SettingsLibCommand.Direction.REPLY 
                };

                retVal = command.GenerateXmlCommand();

                // a list of all presets, their numbers, names, and descriptions
                ItemListToXML(retVal);
            }
            catch (Exception ex)
            {
                Logger.Write(String.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", MethodInfo.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString()));
            }
            return retVal;
        }

        /// <summary>
        /// Rewrites the whole directory file from ItemList, then rethrows after logging so that
        /// each caller's own catch reports the failure.
        /// </summary>
        private void UpdateDirectoryFile()
        {
            try
            {
                XElement retVal = new XElement(STR_SettingsLibrary,
                       new XAttribute(STR_Type, Enum.GetName(typeof(SettingsLibItem.Types), Type)));
                ItemListToXML(retVal);
                retVal.Save(FullDirectoryPath, SaveOptions.OmitDuplicateNamespaces);
            }
            catch (Exception ex)
            {
                Logger.Write(String.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", System.Reflection.MethodInfo.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString()));
                throw;
            }
        }

        /// <summary>
        /// Loads the embedded directory template and writes the type name into its root Type
        /// attribute. Debug.Assert only fires in debug builds. In a release build a missing
        /// resource makes the StreamReader constructor throw, and the method logs and returns null,
        /// as it also does when the template has no Type attribute.
        /// </summary>
        private XElement GetDirectoryTemplate(SettingsLibItem.Types type)
        {
            XElement retVal = null;
            String templateString = String.Empty;
            try
            {
                string assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(assemblyName + ".SettingsLibrary." + STR_XMLSettingsDirectory))
                {
                    Debug.Assert(stream != null, String.Format("Unable to find embedded resource {0}. Check file build action and sub-folder location", STR_XMLSettingsDirectory));
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        templateString = reader.ReadToEnd();
                    }
                }
                retVal = XElement.Parse(templateString);
                retVal.Attribute(STR_Type).Value = Enum.GetName(typeof(SettingsLibItem.Types), type);
            }
            catch (Exception ex)
            { Logger.Write(String.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", System.Reflection.MethodInfo.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString())); }
            return retVal;
        }


        /// <summary>
        /// The number is used up before any file is written, so a failed save still advances
        /// NextNumber. It returns -1 when an exception escapes, a failed file write included.
        /// </summary>
        public int AddEntry(String name, String description)
        {
            int retVal = -1;
            try
            {
                 SettingsLibItem item = new SettingsLibItem()
                {
                    Type = Type,
                    Number = NextNumber++,
                    Name = name,
                    Description = description,
                };
                ItemList.Add(item);
                UpdateDirectoryFile();
                // UpdateDirectoryFile has already saved, so a failure in CreateSettingsFile leaves
                // the entry listed without a settings file. The file sits beside the directory
                // file, e.g. Etype_Eq_000005.xml for number 5.
                string fullFilePath = System.IO.Path.GetDirectoryName(FullDirectoryPath) + Path.DirectorySeparatorChar + GetSettingsFileName(item.Number);
                CreateSettingsFile(fullFilePath);
                retVal = item.Number;
            }
            catch (Exception ex)
            {
                Logger.Write(String.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", System.Reflection.MethodInfo.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString()));
            }
            return retVal;
        }



        /// <summary>
        /// Removes the entry and its settings file, returning false if anything fails. Single
        /// throws when no entry, or more than one, has the number. The list changes before the
        /// save, so if the save throws, the entry is gone from memory but still in the file.
        /// </summary>
        public bool DeleteEntry(int number)
        {
            bool bRetVal = false;
            try
            {
                SettingsLibItem item = (ItemList.Single(x => x.Number == number));
                ItemList.Remove(item);
                UpdateDirectoryFile();
                string fullFileName = System.IO.Path.GetDirectoryName(FullDirectoryPath) + Path.DirectorySeparatorChar + GetSettingsFileName(number);
                // File.Delete does nothing when the file is already missing, so a lost settings
                // file does not fail the delete.
                File.Delete(fullFileName);
                bRetVal = true;
            }
            catch (Exception ex)
            { Logger.Write(String.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", System.Reflection.MethodInfo.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString())); }
            return bRetVal;
        }

        /// <summary>
        /// An unknown number makes Single throw, which the catch turns into false.
        /// </summary>
        public bool SetEntryLockState(int number, bool lockState)
        {
            bool bRetVal = false;
            try
            {
                SettingsLibItem item;

                if ((item = (ItemList.Single(x => x.Number == number))) == null)
                {
                    throw new Exception(String.Format("Could not find Item Number {0} in {1}", number, FullDirectoryPath));
                }
                item.Locked = lockState;
                UpdateDirectoryFile();
                bRetVal = true;
            }
            catch (Exception ex)
            { Logger.Write(String.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", System.Reflection.MethodInfo.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString())); }
            return bRetVal;
        }

        public bool RenameEntry(int number, String name, String description)
        {
            bool bRetVal = false;
            try
            {
                // Same lookup rules as DeleteEntry; the new name and description are stored and
                // saved as given.
                SettingsLibItem item = (ItemList.Single(x => x.Number == number));
                item.Name = name;
                item.Description = description;
                UpdateDirectoryFile();
                bRetVal = true;
            }
            catch (Exception ex)
            { Logger.Write(String.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", System.Reflection.MethodInfo.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString())); }
            return bRetVal;
        }

        /// <summary>
        /// Copies the embedded settings template unchanged to the given path, overwriting any
        /// existing file, and rethrows on failure so that AddEntry returns -1.
        /// </summary>
        private void CreateSettingsFile(string fullFileName)
        {
            XElement xSettingsDirectory = null;
            try
            {
                string templateString = string.Empty;
                string assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(assemblyName + ".SettingsLibrary." + STR_XMLSettingsFile))
                {
                    Debug.Assert(stream != null, String.Format("Unable to find embedded resource {0}. Check build action and sub-folder location", STR_XMLSettingsFile));
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        templateString = reader.ReadToEnd();
                    }
                }
                xSettingsDirectory = XElement.Parse(templateString);
                xSettingsDirectory.Save(fullFileName);
            }
            catch (Exception ex)
            {
                Logger.Write(String.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", System.Reflection.MethodInfo.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString()));
                throw;
            }
        }

        /// <summary>
        /// Appends one DirItem per entry, in list order, to the given element, in the format the
        /// constructor and GetListItemFromXML read back. A null Name or Description throws a
        /// NullReferenceException. bool.ToString writes "True" or "False", which Convert.ToBoolean
        /// reads back.
        /// </summary>
        private void ItemListToXML(XElement xEnclosingElement)
        {
            foreach (SettingsLibItem item in ItemList)
            {
                xEnclosingElement.Add(
                    new XElement(STR_DirItem,
                            new XAttribute(STR_Number, item.Number.ToString(CultureInfo.InvariantCulture)),
                            new XElement(STR_Name, item.Name.ToString(CultureInfo.InvariantCulture)),
                            new XElement(STR_Description, item.Description.ToString(CultureInfo.InvariantCulture)),
                            new XElement(STR_Locked, item.Locked.ToString(CultureInfo.InvariantCulture))
                )
              );
            }
        }

        private string GetSettingsFileName(int number)
        {
           // Example: template "Eq" and number 42 give "Etype_Eq_000042.xml"; numbers above 999999
           // simply get more digits.
           return STR_Etype + "_" + FileNameTemplate + string.Format("_{0:000000}.xml", number);
        }

        public string GetSettingsFileNameStem(int number)
        {
            // Same name without the Etype_ prefix and the .xml extension, e.g. "Eq_000042".
            return FileNameTemplate + string.Format("_{0:000000}", number);
        }

        /// <summary>
        /// Reads a DirItem element as the constructor does, except that a missing Name fails. If it
        /// returns false, the out values keep -1, empty strings and false, unless a later field was
        /// the one that failed.
        /// </summary>
        public static bool GetListItemFromXML(XElement xListItem, out int number, out string name, out string description, out bool lockedflag)
        {
            bool bRetcode = false;
            number = -1;
            name = description = string.Empty;
            lockedflag = false;

            try
            {
                number = Int32.Parse(xListItem.Attribute(STR_Number).Value, CultureInfo.InvariantCulture);
                name = xListItem.Element(STR_Name).Value;
                description = xListItem.Element(STR_Description) != null ? xListItem.Element(STR_Description).Value : string.Empty;
                lockedflag = xListItem.Element(STR_Locked) != null ? Convert.ToBoolean(xListItem.Element(STR_Locked).Value) : false;
                bRetcode = true;
            }
            catch (Exception ex)
            { Logger.Write(String.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", System.Reflection.MethodInfo.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString())); }
            return bRetcode;
        }
        #endregion Public Methods
    }
}
