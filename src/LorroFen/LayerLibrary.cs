/*
 * Keeps a folder of user layer XML files on the system drive, and loads, creates, numbers,
 * activates and deletes the layers they describe. Each layer lives in one file whose root element
 * carries attributes such as Name, Type, Number, Active and FileName, followed by item elements
 * for its slots. The constructor reads the console type from the registry and makes sure a default
 * layer of the matching type exists. It then gives a number to any non-default file still numbered
 * 0. FindCurrentLayers fills CurrentLayers, which UpdateLayer needs to find the file to rewrite,
 * and each file scan waits on IsFileLocked before reading and stops early if the lock check fails
 * for another reason.
 */
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using SharedResources;

namespace LorroFen
{
    public class LayerLibrary
    {
        #region Private Properties
        /// <summary>
        /// A rooted path built from the root of the drive that holds the system directory; most
        /// methods scan this folder directly instead of calling GetLibraryFolder, so it must exist
        /// before they run.
        /// </summary>
        static string STR_SettingsPath = Path.Combine(new DirectoryInfo(Utils.SystemDirectory).Root.Name, EcoProp.ParentDirLocation, EcoProp.GalritraUserDefinedLayers);
        /// <summary>
        /// Files are matched on their Name attribute, not their file name, to find the default
        /// layer.
        /// </summary>
        public const string STR_DefaultLayer = "Default Master";
        const string STR_RootName = "Layers";
        List<LayerLibItem> ItemList
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the highest layer number seen, then the number just assigned; SaveLayer and
        /// CheckCurrentLayersNumbers reload it from FindNextNumber before adding one, so its
        /// earlier value does not affect new numbers.
        /// </summary>
        internal int NextNumber
        {
            get;
            set;

        }
        #endregion
        /// <summary>
        /// Set only in the constructor from the registry, and true only for the CDC5-16 Single PC
        /// console type; it decides which type the default layer must have.
        /// </summary>
        bool ISCDC5 = false;
        /// <summary>
        /// Filled by FindCurrentLayers; UpdateLayer writes only files whose FileName appears here.
        /// </summary>
        public List<LayerLibItem> CurrentLayers = new List<LayerLibItem>();
        public LayerLibrary()
        {
            XDocument myLayer = null;
            ItemList = new List<LayerLibItem>();
            RegistryKey rkey;
            // If the registry key is missing, ISCDC5 stays false, so the default layer is expected
            // to be Control.
            if ((rkey = Registry.CurrentUser.OpenSubKey(CDC_Globals.CDC_Strings.STR_CDC_InfoKey, true)) != null)
            {
                string consoleTyp = (string)rkey.GetValue(CDC_Globals.CDC_Strings.STR_CDC_ConsoleType);
                rkey.Close();
                if (consoleTyp == "CDC5-16 Single PC")
                {
                    ISCDC5 = true;
                }

            }
            string founditem = null;
            try
            {
                // Passing true creates the parent folder and the layer folder when they are
                // missing.
                var location = GetLibraryFolder(true);
                var files = Directory.EnumerateFiles(location);
                // An empty folder needs only the default layer, so the return also skips the
                // numbering check.
                if (files.Count() == 0)
                {
                    CreateDefault(location);
                    return;
                }
                else
                {
                    string srtext = string.Empty;
                    bool hasdefault = false;
                    System.IO.StreamReader sr;
                    foreach (string currentFile in files)
                    {
                        // Kept so the XmlException handler can delete the file that failed to
                        // parse.
                        founditem = currentFile;
                        bool writeflag = true;
                        var globalwritepermiss = false;

                        // Spins with no delay until the file can be opened exclusively; a failure
                        // other than an IOException throws to the general handler, which logs it
                        // and ends loading.
                        while (writeflag)
                        {
                            writeflag = IsFileLocked(currentFile, out globalwritepermiss);
                            if (globalwritepermiss)
                                throw new Exception();
                        }

                        sr = new System.IO.StreamReader(currentFile);
                        srtext = sr.ReadToEnd();
                        sr.Dispose();
                        sr.Close();
                        // A malformed file raises XmlException here, and that file is deleted; a
                        // missing Name, Type or Number attribute throws a different exception,
                        // which is only logged.
                        myLayer = XDocument.Parse(srtext);
                        if (myLayer.Root.Attribute("Name").Value == STR_DefaultLayer)
                        {
                            // CreateDefault writes Main on a CDC5 console and Control elsewhere,
                            // so a default of the other type is deleted and rewritten; for
                            // example, a Control default on a CDC5 is replaced by a Main one.
                            if (ISCDC5)
                            {
                                if ((LayerLibItem.LayerType)Convert.ToInt16(myLayer.Root.Attribute("Type").Value) == LayerLibItem.LayerType.Control)
                                {
                                    // is default master is a controller when a CDC5 were here
                                    DeleteLayer(STR_DefaultLayer);
                                    CreateDefault(location);
                                }
                            }
                            else
                            {
                                if ((LayerLibItem.LayerType)Convert.ToInt16(myLayer.Root.Attribute("Type").Value) == LayerLibItem.LayerType.Main)
                                {
                                    DeleteLayer(STR_DefaultLayer);
                                    CreateDefault(location);
                                }
                            }
                            // Set even when the default was just recreated, so the check after the
                            // loop does not create it again.
                            hasdefault = true;
                        }
                        // Keeps the highest Number across files; the default's 0 never raises it
                        // above another layer's number.
                        var fileitemnumber = Convert.ToInt16(myLayer.Root.Attribute("Number").Value);
                        if (fileitemnumber >= NextNumber)
                            NextNumber = fileitemnumber;
                    }
                    // CreateDefault writes UserLayer_0.xml and overwrites any file of that name
                    // whose Name is not the default.
                    if (!hasdefault)
                    {
                        CreateDefault(location);
                    }
                    // Runs after every file has been read and the default exists, giving numbers
                    // to non-default layers still numbered 0.
                    CheckCurrentLayersNumbers();
                }
            }
            catch (XmlException ex)
            {
                // Only the file being parsed when the error arose is removed, and the remaining
                // files are not read in this run.
                if (founditem != null)
                {
                    File.Delete(founditem);
                }
                Logger.Write(string.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", MethodBase.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString()));
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", MethodBase.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString()));
            }

        }
        /// <summary>
        /// Returns null when a folder is missing and createFlag is false, and an empty string if
        /// checking or creating a folder throws.
        /// </summary>
        public static string GetLibraryFolder(bool createFlag = false)
        {
            string folder;
            try
            {
                var curDrive = new DirectoryInfo(Utils.SystemDirectory);
                // get drive of the operating system 
                folder = Path.Combine(curDrive.Root.Name, EcoProp.ParentDirLocation);
                if (!Directory.Exists(folder))
                {
                    if (!createFlag)
                        return null;
                    Directory.CreateDirectory(folder);
                }
                // STR_SettingsPath is rooted, so Path.Combine returns it unchanged and the result
                // is the full layer folder, not a path under folder.
                folder = Path.Combine(folder, STR_SettingsPath);
                if (!Directory.Exists(folder))
                {
                    if (!createFlag)
                        return null;
                    Directory.CreateDirectory(folder);
                }
                return folder;
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", MethodBase.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString()));
            }
            return string.Empty;
        }

        /// <summary>
        /// Writes the default layer as UserLayer_0.xml with Number 0 and Active true, and
        /// overwrites any file already there.
        /// </summary>
        public void CreateDefault(string liblocation)
        {
            XDocument myLayer = new XDocument();
            string filename = Path.Combine(liblocation, "UserLayer_0.xml");
            XElement layer = new XElement(STR_RootName);
            // The CDC5-16 console gets Main, and every other console gets Control.
            int typ = (int)LayerLibItem.LayerType.Control;

            RegistryKey rkey;
            if ((rkey = Registry.CurrentUser.OpenSubKey(CDC_Globals.CDC_Strings.STR_CDC_InfoKey, true)) != null)
            {
                string consoleTyp = (string)rkey.GetValue(CDC_Globals.CDC_Strings.STR_CDC_ConsoleType);
                rkey.Close();
                if (consoleTyp == "CDC5-16 Single PC")
                {
                    typ = (int)LayerLibItem.LayerType.Main;
                }

            }
            // Type is stored as the enum's integer: 0 for Main and 1 for Control.
            layer.Add(new XAttribute("Type", typ));
            layer.Add(new XAttribute("Active", true));
            layer.Add(new XAttribute("Name", STR_DefaultLayer));
            layer.Add(new XAttribute("Colour", 4));
            layer.Add(new XAttribute("Number", 0));
            layer.Add(new XAttribute("FileName", filename));
            layer.Add(new XAttribute("OnLeftSide", true));
            layer.Add(new XAttribute("IsonLeftScreen", true));
            // Only four item elements are written, so FindCurrentLayers leaves slots 4 to 15
            // blank; this matters when the default is a 16-slot Main layer.
            layer.Add(new XElement("item0", new XAttribute("Type", (int)LayerLibItem.Libitem.Types.MONITOR), new XAttribute("Name", "Phones"), new XAttribute("Number", 8)));
            layer.Add(new XElement("item1", new XAttribute("Type", (int)LayerLibItem.Libitem.Types.MONITOR), new XAttribute("Name", "Monitor LR"), new XAttribute("Number", 9)));
            layer.Add(new XElement("item2", new XAttribute("Type", (int)LayerLibItem.Libitem.Types.MONITOR), new XAttribute("Name", "Wedge"), new XAttribute("Number", 5)));
            layer.Add(new XElement("item3", new XAttribute("Type", (int)LayerLibItem.Libitem.Types.MONITOR), new XAttribute("Name", "LCR"), new XAttribute("Number", 11)));
            myLayer.Add(layer);
            myLayer.Save(filename);
        }

        private int FindNextNumber()
        {
            int highest = 0;// because new layer always start at one
            var location = STR_SettingsPath;
            string srtext = string.Empty;
            XDocument myLayer = null;
            var files = Directory.EnumerateFiles(location);
            int fileitemnumber = 0;
            foreach (string currentFile in files)
            {

                bool writeflag = true;
                var globalwritepermiss = false;

                while (writeflag)
                {
                    writeflag = IsFileLocked(currentFile, out globalwritepermiss);
                    // When the lock check fails for another reason, the scan stops and returns the
                    // highest number read so far.
                    if (globalwritepermiss)
                        return highest;
                }

                System.IO.StreamReader fstream = new System.IO.StreamReader(currentFile);
                srtext = fstream.ReadToEnd();
                fstream.Dispose();
                fstream.Close();
                myLayer = XDocument.Parse(srtext);
                fileitemnumber = Convert.ToInt16(myLayer.Root.Attribute("Number").Value);
                // A Number of 0 falls back to the digits in the whole path string; if only the
                // file name has digits, UserLayer_03.xml gives 3 and the default UserLayer_0.xml
                // gives 0.
                if (fileitemnumber == 0)
                {
                    var streight = new string(currentFile.Where(c => Char.IsDigit(c)).ToArray());
                    fileitemnumber = Convert.ToInt32(streight);
                }
                if (fileitemnumber >= highest)
                    highest = fileitemnumber;
            }
            return highest;
        }


        /// <summary>
        /// Writes the layer to a new file numbered one above the highest existing number, with
        /// Active false; UpdateLayer is the method that rewrites an existing file.
        /// </summary>
        public void SaveLayer(LayerLibItem MyLayer)
        {
            string location;
            string name = MyLayer.Name;
            string numberstring = "0";
            try
            {
                NextNumber = FindNextNumber();
                // Numbers below 10 get a leading zero in the file name only: a highest number of 7
                // gives NextNumber 8, the file UserLayer_08.xml and a Number attribute of 8.
                numberstring = ++NextNumber < 10 ? "0" + NextNumber.ToString()
                                    : NextNumber.ToString();
                XDocument myLayer = new XDocument();
                XElement layer = new XElement(STR_RootName);
                layer.Add(new XAttribute("Type", (int)MyLayer.Type));
                layer.Add(new XAttribute("Active", false));
                layer.Add(new XAttribute("Name", name));
                layer.Add(new XAttribute("Colour", MyLayer.Colour));
                layer.Add(new XAttribute("Number", NextNumber));
                layer.Add(new XAttribute("OnLeftSide", MyLayer.IsonLeftSide));
                layer.Add(new XAttribute("IsonLeftScreen", MyLayer.IsonLeftScreen));
                // The full path is stored in the file as FileName, which UpdateLayer later matches
                // against CurrentLayers.
                location = Path.Combine(STR_SettingsPath, string.Format("UserLayer_{0}.xml", numberstring));
                layer.Add(new XAttribute("FileName", location));
                // MaxitemCount follows Type, so a Control layer saves slots 0 to 3 and a Main
                // layer saves all 16.
                for (int i = 0; i < MyLayer.MaxitemCount; i++)
                {
                    layer.Add(new XElement("item" + i.ToString(),
                        new XAttribute("Type", (int)MyLayer.LayeritemList[i].Type),
                        new XAttribute("Name", MyLayer.LayeritemList[i].Name),
                        new XAttribute("Number", MyLayer.LayeritemList[i].Number)));
                }
                myLayer.Add(layer);
                myLayer.Save(location);
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", MethodBase.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString()));
            }
        }
        /// <summary>
        /// Rewrites the file only if a layer loaded by FindCurrentLayers has the same FileName.
        /// Otherwise nothing is saved. Active is written as the layer given holds it.
        /// </summary>
        public void UpdateLayer(LayerLibItem MyLayer)
        {
            try
            {
                foreach (LayerLibItem lItem in CurrentLayers)
                {
                    // Matching uses the exact FileName string; the first match is written and the
                    // loop stops.
                    if (lItem.FileName == MyLayer.FileName)
                    {
                        XDocument myLayer = new XDocument();
                        XElement layer = new XElement(STR_RootName);
                        layer.Add(new XAttribute("Type", (int)MyLayer.Type));
                        layer.Add(new XAttribute("Active", MyLayer.Active));
                        layer.Add(new XAttribute("Name", MyLayer.Name));
                        layer.Add(new XAttribute("Colour", MyLayer.Colour));
                        // Number and FileName come from the layer given, so the file keeps its
                        // place in the numbering.
                        layer.Add(new XAttribute("Number", MyLayer.Number));
                        layer.Add(new XAttribute("FileName", MyLayer.FileName));
                        layer.Add(new XAttribute("OnLeftSide", MyLayer.IsonLeftSide));
                        layer.Add(new XAttribute("IsonLeftScreen", MyLayer.IsonLeftScreen));
                        for (int i = 0; i < MyLayer.MaxitemCount; i++)
                        {
                            layer.Add(new XElement("item" + i.ToString(),
                                new XAttribute("Type", (int)MyLayer.LayeritemList[i].Type),
                                new XAttribute("Name", MyLayer.LayeritemList[i].Name),
                                new XAttribute("Number", MyLayer.LayeritemList[i].Number)));
                        }

                        myLayer.Add(layer);
                        myLayer.Save(MyLayer.FileName);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(string.Format("Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", MethodBase.GetCurrentMethod().Name, SharedResources.ExceptionHelper.GetExceptionLine(ex), ex.ToString()));
            }
        }
        // maintenace

        public bool DeleteLayer(string LayerName)
        {
            // Deletes the first file whose Name matches and returns true; a space, an empty name
            // or no match deletes nothing and returns false.
            var location = STR_SettingsPath;
            var files = Directory.EnumerateFiles(location);
            bool isinlibrary = false;
            string filename = " ";
            if (LayerName != " " && LayerName != "")
            {
                string srtext = string.Empty;
                XDocument myLayer;
                foreach (string currentFile in files)
                {

                    bool writeflag = true;
                    var globalwritepermiss = false;

                    while (writeflag)
                    {
                        writeflag = IsFileLocked(currentFile, out globalwritepermiss);
                        // Returns false when a file cannot be checked, since nothing was deleted.
                        if (globalwritepermiss)
                            return false;
                    }

                    System.IO.StreamReader sr = new System.IO.StreamReader(currentFile);
                    srtext = sr.ReadToEnd();
                    sr.Dispose();
                    sr.Close();
                    myLayer = XDocument.Parse(srtext);
                    string name = myLayer.Root.Attribute("Name").Value;
                    if (name == LayerName)
                    {
                        isinlibrary = true;
                        filename = currentFile;
                        break;
                    }

                }
                if (isinlibrary)
                {
                    FileInfo iFile = new FileInfo(filename);
                    iFile.Delete();
                }
            }
            return isinlibrary;
        }
        /// <summary>
        /// Sets Active to true in every file whose Name matches, not just the first, and saves only
        /// those files; if a lock check fails for another reason, files already changed stay
        /// changed and the rest are skipped.
        /// </summary>
        public void MakeLayerActive(string LayerName)
        {
            if (LayerName != " " && LayerName != "")
            {
                var location = STR_SettingsPath;
                var files = Directory.EnumerateFiles(location);
                string srtext = string.Empty;
                XDocument myLayer;
                string name;
                foreach (string currentFile in files)
                {
                    bool writeflag = true;
                    var globalwritepermiss = false;

                    while (writeflag)
                    {
                        writeflag = IsFileLocked(currentFile, out globalwritepermiss);
                        if (globalwritepermiss)
                            return;
                    }

                    System.IO.StreamReader fstream = new System.IO.StreamReader(currentFile);
                    srtext = fstream.ReadToEnd();
                    fstream.Dispose();
                    fstream.Close();
                    myLayer = XDocument.Parse(srtext);
                    name = myLayer.Root.Attribute("Name").Value;
                    if (name == LayerName)
                    {
                        myLayer.Root.Attribute("Active").Value = "true";
                        myLayer.Save(currentFile);
                    }
                }
            }
        }
        /// <summary>
        /// Sets Active to false in files whose Name matches; because the Save call is outside the
        /// name check, every file read is written back, and files with other names keep the same
        /// content.
        /// </summary>
        public void MakeLayerDeActive(string LayerName)
        {
            if (LayerName != " " && LayerName != "")
            {
                var location = STR_SettingsPath;
                var files = Directory.EnumerateFiles(location);
                string srtext = string.Empty;
                XDocument myLayer;
                string name;
                foreach (string currentFile in files)
                {

                    bool writeflag = true;
                    var globalwritepermiss = false;

                    while (writeflag)
                    {
                        writeflag = IsFileLocked(currentFile, out globalwritepermiss);
                        if (globalwritepermiss)
                            return;
                    }

                    System.IO.StreamReader fstream = new System.IO.StreamReader(currentFile);
                    srtext = fstream.ReadToEnd();
                    fstream.Dispose();
                    fstream.Close();
                    myLayer = XDocument.Parse(srtext);
                    name = myLayer.Root.Attribute("Name").Value;
                    if (name == LayerName)
                    {
                        myLayer.Root.Attribute("Active").Value = "false";
                    }
                    myLayer.Save(currentFile);
                }
            }

        }

        /// <summary>
        /// Reports locked when an exclusive read/write open throws IOException, as it does for a
        /// file held open elsewhere; any other exception, such as an access denial, sets
        /// otherexception and returns false.
        /// </summary>
        public bool IsFileLocked(string filename, out bool otherexception)
        {
            otherexception = false;
            bool locked = false;
            FileStream fs = null;
            try
            {
                // With OpenOrCreate, a path that has disappeared since enumeration is created here
                // as an empty file.
                fs = File.Open(filename, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);

                fs.Dispose();
                fs.Close();
            }
            catch (IOException)
            {
                locked = true;
                Logger.Write("User Layer Locked");
            }
            catch (Exception)
            {
                otherexception = true;
                Logger.Write("User Layer Failed to Load");
            }
            finally
            {
                if (fs != null)
                {
                    fs.Dispose();
                    fs.Close();
                }

            }
            return locked;
        }
        /// <summary>
        /// Rebuilds CurrentLayers from every file in the folder and returns it; with FromImport, it
        /// also forces the default layer to the console's type, makes it the only active layer in
        /// the files and renumbers layers still numbered 0.
        /// </summary>
        public List<LayerLibItem> FindCurrentLayers(bool FromImport = false)
        {
            // ReturnVal is the same list object as CurrentLayers, so an early return hands back
            // the layers added before the failing file, not the previous contents.
            List<LayerLibItem> ReturnVal = CurrentLayers;
            CurrentLayers.Clear();
            var location = STR_SettingsPath;
            var files = Directory.EnumerateFiles(location);
            string srtext = string.Empty;
            XDocument myLayer;
            string temp;
            LayerLibItem newItem;
            LayerLibItem.Libitem anItem;
            int i = 0;
            foreach (string currentFile in files)
            {

                bool writeflag = true;
                var globalwritepermiss = false;

                while (writeflag)
                {
                    writeflag = IsFileLocked(currentFile, out globalwritepermiss);
                    if (globalwritepermiss)
                        return ReturnVal;
                }

                System.IO.StreamReader fstream = new System.IO.StreamReader(currentFile);
                srtext = fstream.ReadToEnd();
                fstream.Dispose();
                fstream.Close();
                myLayer = XDocument.Parse(srtext);
                temp = myLayer.Root.Attribute("Name").Value;
                newItem = new LayerLibItem();
                newItem.Name = temp;
                // Setting Type also sets MaxitemCount: 4 for Control and 16 for Main.
                newItem.Type = (LayerLibItem.LayerType)Convert.ToInt16(myLayer.Root.Attribute("Type").Value);
                newItem.Colour = Convert.ToInt16(myLayer.Root.Attribute("Colour").Value);
                newItem.Active = Convert.ToBoolean(myLayer.Root.Attribute("Active").Value);
                if (FromImport)
                {
                    if (temp == STR_DefaultLayer)
                    {
                        // The default layer's type is forced to the console's type and saved,
                        // which matches what the constructor enforces and what CreateDefault
                        // writes.
                        if (ISCDC5)
                        {
                            if (newItem.Type != LayerLibItem.LayerType.Main)
                            {
                                newItem.Type = LayerLibItem.LayerType.Main;
                                myLayer.Root.Attribute("Type").Value = ((int)LayerLibItem.LayerType.Main).ToString();
                                // This save runs before MakeLayerActive reloads the file, so the
                                // file ends up with both the type change and Active true.
                                myLayer.Save(currentFile);
                            }
                        }
                        else
                        {
                            if (newItem.Type != LayerLibItem.LayerType.Control)
                            {
                                newItem.Type = LayerLibItem.LayerType.Control;
                                myLayer.Root.Attribute("Type").Value = ((int)LayerLibItem.LayerType.Control).ToString();
                                myLayer.Save(currentFile);
                            }
                        }
                        MakeLayerActive(temp);
                    }
                    else
                    {
                        if (newItem.Active)
                        {
                            // Any other layer that was active is set inactive in its file.
                            MakeLayerDeActive(temp);
                        }
                    }
                    // The files were changed above, not myLayer: only the default layer is active.
                    newItem.Active = temp == STR_DefaultLayer;
                    // During an import this runs once per file, and each run rescans the whole
                    // folder.
                    CheckCurrentLayersNumbers();
                }
                newItem.FileName = myLayer.Root.Attribute("FileName").Value;
                // Read from the document parsed above, so a renumbering done by
                // CheckCurrentLayersNumbers during this import does not appear in this item.
                newItem.Number = Convert.ToInt16(myLayer.Root.Attribute("Number").Value);
                // Files without OnLeftSide get both flags set to true, matching the LayerLibItem
                // constructor; IsonLeftScreen is read only when OnLeftSide exists.
                if (myLayer.Root.Attribute("OnLeftSide") != null)
                {
                    newItem.IsonLeftSide = Convert.ToBoolean(myLayer.Root.Attribute("OnLeftSide").Value);
                    newItem.IsonLeftScreen = Convert.ToBoolean(myLayer.Root.Attribute("IsonLeftScreen").Value);
                }
                else
                {
                    newItem.IsonLeftSide = true;
                    newItem.IsonLeftScreen = true;
                }
                i = 0;
                // Child elements fill slots by position, not by the number in their element name;
                // the list has 16 slots, and slots without an element stay Blank.
                foreach (XElement userItem in myLayer.Root.Elements())
                {
                    anItem = new LayerLibItem.Libitem();
                    anItem.Type = (LayerLibItem.Libitem.Types)Convert.ToInt16(userItem.Attribute("Type").Value);
                    anItem.Name = userItem.Attribute("Name").Value;
                    anItem.Number = Convert.ToInt16(userItem.Attribute("Number").Value);
                    newItem.LayeritemList[i] = anItem;
                    i++;
                }
                CurrentLayers.Add(newItem);
            }
            return CurrentLayers;
        }
        /// <summary>
        /// Check library layers for ones that have to few items. Insures compatiablity
        /// </summary>
        public void CheckCurrentLayersNumbers()
        {
            // Scans every file and gives each non-default layer whose Number attribute is exactly
            // 0 the next free number, leaving its file name as it is.
            var location = STR_SettingsPath;
            var files = Directory.EnumerateFiles(location);
            string srtext = string.Empty;
            XDocument myLayer;
            string name, owner;
            foreach (string currentFile in files)
            {
                bool writeflag = true;
                var globalwritepermiss = false;

                while (writeflag)
                {
                    writeflag = IsFileLocked(currentFile, out globalwritepermiss);
                    if (globalwritepermiss)
                        return;
                }

                System.IO.StreamReader fstream = new System.IO.StreamReader(currentFile);
                srtext = fstream.ReadToEnd();
                fstream.Dispose();
                fstream.Close();
                myLayer = XDocument.Parse(srtext);
                name = myLayer.Root.Attribute("Name").Value;
                owner = myLayer.Root.Attribute("Number").Value;
                // Only a Number written as exactly 0 qualifies, and the default layer keeps its 0.
                if (owner == "0")
                {
                    if (name != STR_DefaultLayer)
                    {
                        // FindNextNumber rescans after each save, so two layers numbered 0 get
                        // consecutive numbers; for example, with the default and UserLayer_03.xml
                        // both numbered 0 and no other digits in the path, the scan yields 3, so
                        // the layer is written with Number 04.
                        NextNumber = FindNextNumber();
                        owner = ++NextNumber < 10 ? "0" + NextNumber.ToString()
                                        : NextNumber.ToString();
                        myLayer.Root.Attribute("Number").Value = owner;
                        myLayer.Save(currentFile);
                    }
                }
            }

        }

    }
}
