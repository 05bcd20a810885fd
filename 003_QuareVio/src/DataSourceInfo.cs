using System;
using System.IO;
using System.Xml.Serialization;

namespace BaseStationMgr
{
    /// <summary>
    /// The list of receiver stations, kept in an XML file in Global.Config.DataDirectory, with a
    /// backup copy that Restore brings back.
    /// </summary>
    public class DataSourceInfo
    {
        private static string filename = "DataSource.xml";
        private static string backupFilename = "DataSource.bak.xml";

        private BaseStationInfo[] baseStations = new BaseStationInfo[0];

        public BaseStationInfo[] BaseStations
        {
            get { return baseStations; }
            set { baseStations = value ?? new BaseStationInfo[0]; }
        }

        public bool AutoConnect { get; set; }

        /// <summary>
        /// With no file, the list is empty.
        /// </summary>
        public static DataSourceInfo LoadXml()
        {
            string path = Global.Config.DataDirectory + filename;
            if (!File.Exists(path))
            {
                return new DataSourceInfo();
            }
            XmlSerializer serializer = new XmlSerializer(typeof(DataSourceInfo));
            using (FileStream stream = File.OpenRead(path))
            {
                return (DataSourceInfo)serializer.Deserialize(stream);
            }
        }

        public static void SaveXml(DataSourceInfo data)
        {
            Save(data, filename);
        }

        public static void SaveBackupXml(DataSourceInfo data)
        {
            Save(data, backupFilename);
        }

        /// <summary>
        /// Copies the backup over the main file; with no backup, nothing changes.
        /// </summary>
        public static void RestoreBackupXml()
        {
            string backup = Global.Config.DataDirectory + backupFilename;
            if (File.Exists(backup))
            {
                File.Copy(backup, Global.Config.DataDirectory + filename, true);
            }
        }

        private static void Save(DataSourceInfo data, string name)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(DataSourceInfo));
            using (FileStream stream = File.Create(Global.Config.DataDirectory + name))
            {
                serializer.Serialize(stream, data);
            }
        }
    }
}
