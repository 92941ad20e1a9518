using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Caching;
using System.Xml.Linq;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using SharedResources;
using System.Diagnostics;
using LorroFen;

namespace Galritra.Data
{
	/// <summary>
	/// Creates EtypeData settings for new channel as well as existing channels
	/// </summary>
	public class EtypeDataCreator
	{
		private EtypeDefaultDataCreator _DefaultCreator = null;
		private const string STR_Name = "Name";
		private const string STR_KeyEntry = "KeyEntry";
		private const string STR_KeyNameList = "KeyNameList";

		private const string STR_Key = "Key";
		private const string STR_Sample = "Sample";
		private const string STR_Sampleinner = "Sampleinner";
		private const string STR_KeyboardSource = "KeyboardSource";
		private const string STR_KeyBoardEntryxml = "KeyBoardEntry.xml";
		private const string STR_Xml = ".xml";
		// Cache to prevent loading the same cue file repeatedly.
		private MemoryCache _cueDataCache;
		private string _CurrentCueLocation;

		// Use cache for cue file loading so as to prevent loading for same file again.
		public EtypeDataCreator(MemoryCache CueDataCache)
		{
			_cueDataCache = CueDataCache;
		}

		public EtypeDefaultDataCreator DefaultCreator
		{
			get
			{
				return _DefaultCreator;
			}
			set
			{
				_DefaultCreator = value;
			}
		}

		public bool EtypeLoadFlag { get; set; }

		public bool EtypeSaveCueEntryFlag { get; set; }

		// Get the current cue location in case create/modify updates the settings used location
		public string CurrentCueLocation
		{
			get
			{
				return _CurrentCueLocation;
			}
			set
			{
				_CurrentCueLocation = value;
			}
		}

		private XElement CurrentXmlElement { get; set; }

		public static void EnsureProjectFoldersExist()
		{
			try
			{
				// Folders are placed on the root drive of the system directory, so a system
				// directory of C:\Windows gives C:\ as the base.
				DirectoryInfo dirRoot = new DirectoryInfo(Utils.SystemDirectory);

				//Check if parent dir also exists 
				if (!Directory.Exists(Path.Combine(dirRoot.Root.Name, EcoProp.ParentDirLocation)))
				{
					Directory.CreateDirectory(Path.Combine(dirRoot.Root.Name, EcoProp.ParentDirLocation));
				}
				if (!(Directory.Exists(Path.Combine(dirRoot.Root.Name, EcoProp.ParentDirLocation, EcoProp.GalritraProjectsFolder))))
				{
					Directory.CreateDirectory(Path.Combine(dirRoot.Root.Name, EcoProp.ParentDirLocation, EcoProp.GalritraProjectsFolder));
				}
			}
			catch (Exception exgen)
			{
				Logger.Write(string.Format(CultureInfo.InvariantCulture, "Exception {0}", exgen), EcoProp.ProcessName, 0, 0, System.Diagnostics.TraceEventType.Critical);
			}
		}

		/// <summary>
		/// Counts direct subfolders of the projects folder; a missing folder or any other error is
		/// logged and reported as zero.
		/// </summary>
		public static int GetProjectsCount()
		{
			try
			{
				DirectoryInfo dirRoot = new DirectoryInfo(Utils.SystemDirectory);

				DirectoryInfo diEcoData = new DirectoryInfo(Path.Combine(dirRoot.Root.Name, EcoProp.ParentDirLocation, EcoProp.GalritraProjectsFolder));
				DirectoryInfo[] diProjectFolders = diEcoData.GetDirectories();

				return diProjectFolders.Length;
			}
			catch (Exception)
			{
				Logger.Write("Project folder not found", "Exception", 0, 0, System.Diagnostics.TraceEventType.Information);
				return 0;
			}
		}

		/// <summary>
		/// Resolves the cue for one channel, creating the default settings folder and a keyboard
		/// entry file on first use, then takes the document from the cache or from disk. Returns
		/// false when no document could be made current.
		/// </summary>
		private bool LoadEtype(string settingsLoc, string channelName, StaticCueData.ChannelType channelType)
		{
			Debug.Assert(!(string.IsNullOrEmpty(channelName)), "channelName is null or empty.");

			bool bLoaded = false;
			try
			{
				// A new default creator is made on every load, replacing any ChannelsDir set
				// earlier.
				this.DefaultCreator = new EtypeDefaultDataCreator(channelName);

				// Now create if the folder doesn't exist
				EnsureProjectFoldersExist();

				DirectoryInfo dirRoot = new DirectoryInfo(Utils.SystemDirectory);

				//Check if default settings exists 
				string strDefaultSettingsLoc = Path.Combine(dirRoot.Root.ToString(), EcoProp.DefaultSettingsDir);
				// The keyboard entry file is written only when the folder itself is missing; an
				// existing empty folder never receives it.
				if (!(Directory.Exists(Path.Combine(dirRoot.Root.ToString(), EcoProp.DefaultSettingsDir))))
				{
					Directory.CreateDirectory(Path.Combine(dirRoot.Root.ToString(), EcoProp.DefaultSettingsDir));

					XDocument xmlKeyBrd = new XDocument(new XElement(EtypeDataCreator.STR_KeyEntry,
					                                            new XAttribute(EtypeDataCreator.STR_Name,
					                                                           EtypeDataCreator.STR_KeyboardSource),
					                                            new XElement(EtypeDataCreator.STR_KeyNameList,
					                                                         new XElement(EtypeDataCreator.STR_Key,
					                                                                      new XAttribute(
					                                                                      	EtypeDataCreator.STR_Name,
					                                                                      	EtypeDataCreator.STR_Sample)),
					                                                         new XElement(EtypeDataCreator.STR_Sample,
					                                                                      new XAttribute(
					                                                                      	EtypeDataCreator.STR_Name,
					                                                                      	EtypeDataCreator.STR_Sampleinner)))));
					xmlKeyBrd.Save(Path.Combine(dirRoot.Root.ToString(),
					                            EcoProp.DefaultSettingsDir,
					                            EtypeDataCreator.STR_KeyBoardEntryxml));
				}

				if (!string.IsNullOrEmpty(settingsLoc))
				{
					DirectoryInfo dirSettingsLoc =
						new DirectoryInfo(
						Path.Combine(new DirectoryInfo(Utils.SystemDirectory).Root.ToString(), EcoProp.DataLocation,
						             settingsLoc));
					if (dirSettingsLoc.Exists == false)
					{
						dirSettingsLoc.Create();
					}
					// With no settings location the creator keeps its own default ChannelsDir.
					DefaultCreator.ChannelsDir = dirSettingsLoc;
				}

				string fileName;
				if (DefaultCreator.EtypeXMLCreator(channelType, out fileName))
				{
					// CurrentCueLocation is kept unchanged when the creator returns no file name.
					if (!(string.IsNullOrEmpty(fileName)))
						CurrentCueLocation = fileName; //Save the cue location in case it has changed (i.e cue moved from originally default isp)
					bool bFoundInCache = false;
					// Use cache for cue file loading so as to prevent loading for same file again.
					var objexist = this._cueDataCache.Get(CurrentCueLocation + channelName, null);
					try
					{
						if (objexist != null)
						{
							// A cached entry that is not an XDocument makes the cast throw; the
							// empty catch below then falls back to loading the file from disk.
							this.CurrentXmlElement = ((XDocument)objexist).Root;
							bFoundInCache = true;

						}
					}
					catch
					{
						//Do nothing since the due to some reason the set root operation failed, proceed with old flow.
						;
					}

					if (!bFoundInCache)
					{
						string xmlFilename = Path.Combine(DefaultCreator.ChannelsDir.FullName, EcoProp.CueFileNmePrefix + channelName + EtypeDataCreator.STR_Xml);
						XElement xmlRead;
						if (!(CheckGetXmlFile(xmlFilename, out xmlRead)))
						{
							// CUE was not able to be loaded, maybe the XML file is corrupted
							if (xmlFilename.Contains(EcoProp.SnapShotLocation))
							{
								//delete xml and recreate xml

								File.Delete(xmlFilename);
								// Recreation goes through the creator again and the path is not
								// recomputed, so the reload only succeeds if the creator writes
								// the same file name.
								DefaultCreator.EtypeXMLCreator(channelType, out fileName);
								CheckGetXmlFile(xmlFilename, out xmlRead);
							}
						}
						this.CurrentXmlElement = xmlRead;
					}
					bLoaded = this.CurrentXmlElement != null;
				}
			}
			catch (Exception exgen)
			{
				Logger.Write(string.Format(CultureInfo.InvariantCulture, "Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", System.Reflection.MethodBase.GetCurrentMethod().Name, ExceptionHelper.GetExceptionLine(exgen), exgen.ToString()));
				Logger.Write(string.Format(CultureInfo.InvariantCulture, "Unexpected Error processing {0} ", EcoProp.CueFileNmePrefix + channelName + EtypeDataCreator.STR_Xml), EcoProp.ProcessName);
			}
			return bLoaded;
		}

		private bool CheckGetXmlFile(string xmlFilename, out XElement xmlElement)
		{
			bool bSpecExists = false;
			// xmlElement stays null whenever false is returned.
			xmlElement = null;
			try
			{
				xmlElement = XElement.Load(xmlFilename);
				bSpecExists = true;
			}
			catch (Exception ex)
			{
				Logger.Write(string.Format(CultureInfo.InvariantCulture, "Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", System.Reflection.MethodBase.GetCurrentMethod().Name, ExceptionHelper.GetExceptionLine(ex), ex.ToString()));
				Logger.Write("ERROR loading file " + xmlFilename + ", XML Load message was: " + ex.ToString());
			}
			return bSpecExists;
		}

		public bool ModifyCurrentSnapshot(string settingsLoc, string InputChannelName, string node, string variable, string data, StaticCueData.ChannelType channelType)
		{
			bool bReturn = false;
			try
			{
				// Loading happens once per raised flag; after a failed load the flag stays raised
				// and nothing is changed.
				if (this.EtypeLoadFlag)
				{
					if (!this.LoadEtype(settingsLoc, InputChannelName, channelType))
						return bReturn;
					this.EtypeLoadFlag = false;
				}

				// Single() throws unless exactly one element named node exists anywhere under the
				// cue root; the catch then logs and the method returns false with nothing changed.
				if (this.CurrentXmlElement.Descendants(node).Select(elem => elem.Descendants(variable).Any()).Single())
				{
					// SetElementValue acts only on the first direct child named node, although the
					// check above searched all descendants.
					this.CurrentXmlElement.Element(node).SetElementValue(variable, data);
				}
				else
				{
					this.CurrentXmlElement.Element(node).Add(new XElement(variable, data));
				}

				bReturn = true;
			}
			catch (Exception exgen)
			{
				Logger.Write(string.Format(CultureInfo.InvariantCulture, "Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", System.Reflection.MethodBase.GetCurrentMethod().Name, ExceptionHelper.GetExceptionLine(exgen), exgen.ToString()));
				Logger.Write(string.Format(CultureInfo.InvariantCulture, "Unexpected Error processing {0} ", EcoProp.CueFileNmePrefix + InputChannelName + EtypeDataCreator.STR_Xml), EcoProp.ProcessName);
			}

			return bReturn;
		}

		/// <summary>
		/// Sets or adds variable under node, or under node/elementName when elementName is given,
		/// and returns the channels folder whatever the outcome. After a failed load the load flag
		/// stays raised and nothing is changed.
		/// </summary>
		public string ModifyEtype(string channelName, string elementName, string node, string variable, string data, StaticCueData.ChannelType channelType)
		{
			Debug.Assert(!(string.IsNullOrEmpty(channelName)), "channelName is null or empty.");
			Debug.Assert(!(string.IsNullOrEmpty(node)), "node is null or empty.");
			Debug.Assert(!(string.IsNullOrEmpty(variable)), "variable is null or empty.");

			try
			{
				// Null data is stored as an empty value, so the element is kept rather than
				// removed.
				if (data == null)
				{
					data = string.Empty;
				}

				if (EtypeLoadFlag)
				{
					if (!LoadEtype(this.CurrentCueLocation, channelName, channelType))
						return this.DefaultCreator.ChannelsDir?.FullName;
					EtypeLoadFlag = false;
				}

				string searchName;
				XElement nameElement;
				if (elementName == null)
				{
					nameElement = this.CurrentXmlElement;
					searchName = node;
				}
				else
				{
					nameElement = this.CurrentXmlElement.Element(node);

					//check if child name element exists in case old cue file is found
					if (nameElement.Element(elementName) == null)
						nameElement.Add(new XElement(elementName));
					
					searchName = elementName;
				}

				// Single() requires exactly one element named searchName below nameElement; none
				// or a duplicate throws, is logged, and the value is not written.
				if (nameElement.Descendants(searchName).Select(elem => elem.Elements(variable).Any()).Single())
				{
					// Only the first matching child is written; a variable that sits only deeper
					// than a direct child is added as a direct child below.
					nameElement.Element(searchName).Element(variable).Value = data;
				}
				else
				{
					nameElement.Element(searchName).Add(new XElement(variable, data));
				}
			}
			catch (Exception exgen)
			{
				Logger.Write(string.Format(CultureInfo.InvariantCulture, "Unexpected exception in method: '{0}', Line: {1}, message: '{2}'.", System.Reflection.MethodBase.GetCurrentMethod().Name, ExceptionHelper.GetExceptionLine(exgen), exgen.ToString()));
				Logger.Write(string.Format(CultureInfo.InvariantCulture, "Unexpected Error processing {0} ", EcoProp.CueFileNmePrefix + channelName + EtypeDataCreator.STR_Xml), EcoProp.ProcessName);
			}
			// Throws when no load ever ran, since DefaultCreator is only assigned in LoadEtype or
			// by a caller.
			return this.DefaultCreator.ChannelsDir.FullName;
		}

		/// <summary>
		/// Writes the in-memory cue over the channel file; an exception from a missing load or an
		/// unwritable path is not caught here.
		/// </summary>
		public bool SaveEtype(string InputChannelName)
		{
			Debug.Assert(!(string.IsNullOrEmpty(InputChannelName)), "InputChannelName is null or empty.");

			string snapCuePath = Path.Combine(DefaultCreator.ChannelsDir.FullName, EcoProp.CueFileNmePrefix + InputChannelName + EtypeDataCreator.STR_Xml);
			this.CurrentXmlElement.Save(snapCuePath);

			return true;
		}
	}
}
