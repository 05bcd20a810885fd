using System;
using System.IO;

namespace Global
{
    /// <summary>
    /// Settings shared by the parts of the program.
    /// </summary>
    public static class Config
    {
        private static string dataDirectory = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Where the data files are kept; it always ends with a separator, since the callers
        /// concatenate file names to it.
        /// </summary>
        public static string DataDirectory
        {
            get { return dataDirectory; }
            set
            {
                dataDirectory = value;
                if (!dataDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    dataDirectory += Path.DirectorySeparatorChar;
                }
            }
        }

        public static bool AutoConnect { get; set; }
    }
}
