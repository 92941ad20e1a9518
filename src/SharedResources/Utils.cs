using System;
using System.IO;

namespace SharedResources
{
    public static class Utils
    {
        public static bool IsOdd(int value)
        {
            return value % 2 != 0;
        }

        /// <summary>
        /// The system directory, whose root holds the data folders. Where the platform has none,
        /// it is the root of the file system.
        /// </summary>
        public static string SystemDirectory
        {
            get
            {
                string directory = Environment.SystemDirectory;
                return string.IsNullOrEmpty(directory) ? Path.GetPathRoot(Directory.GetCurrentDirectory()) : directory;
            }
        }
    }
}
