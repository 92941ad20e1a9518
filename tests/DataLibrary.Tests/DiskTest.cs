using System;
using System.IO;
using LorroFen;
using SharedResources;

namespace DataLibrary.Tests
{
    /// <summary>
    /// Each test starts and ends with no data folder under the file system root, and ends with the
    /// settings as they were last saved.
    /// </summary>
    public abstract class DiskTest : IDisposable
    {
        protected static readonly string DataFolder = Path.Combine(new DirectoryInfo(Utils.SystemDirectory).Root.FullName, "Galritra");

        protected DiskTest()
        {
            RemoveDataFolder();
        }

        public void Dispose()
        {
            RemoveDataFolder();
            Settings.Default.Reload();
            EcoProp.ActiveOrSelectedSw = EcoProp.ActiveOrSelected.Active;
        }

        private static void RemoveDataFolder()
        {
            if (Directory.Exists(DataFolder))
                Directory.Delete(DataFolder, true);
        }
    }
}
