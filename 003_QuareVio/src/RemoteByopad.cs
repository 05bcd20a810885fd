/*
 * Saves a list of session descriptions to a JSON file in the configured data directory and reads
 * it back. It also declares the delegates, listener interfaces and base-station type codes used by
 * remote blackbox connections. SaveJson serializes the whole ByopadSessions object with Json.NET
 * and overwrites the file. LoadJson gives null instead of throwing, so callers must check its
 * result before using Sessions.
 */
using System;
using System.Collections.Generic;
using BaseStationMgr;
using Newtonsoft.Json;
using System.IO;

namespace QuareVio
{
    public class ByopadSessions
    {
        public List<ByopadSession> Sessions { get; set; }

        /// <summary>
        /// The name is appended straight to Global.Config.DataDirectory with no separator, so that
        /// directory string must already end with a path separator.
        /// </summary>
        private static string filename = "ByopadSessions.json";

        /// <summary>
        /// On success the whole file is replaced and true is returned; if serialization or the
        /// write throws, the message is traced and false is returned.
        /// </summary>
        public static bool SaveJson(ByopadSessions data)
        {
            try
            {
                string json = JsonConvert.SerializeObject(data);
                File.WriteAllText(Global.Config.DataDirectory + filename, json);
                return true;
            }catch(Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Save ByopadSessions Json error " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// A missing, unreadable or malformed file is traced and yields null rather than an
        /// exception.
        /// </summary>
        public static ByopadSessions LoadJson()
        {
            ByopadSessions data = null;
            try
            {
                string json = File.ReadAllText(Global.Config.DataDirectory + filename);
                data = JsonConvert.DeserializeObject<ByopadSessions>(json);
            }catch(Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Load ByopadSessions Json error " + e.Message);
            }
            return data;
        }
    }

    public class ByopadSession
    {
        public string SessionName { get; set; }

        public string Url { get; set; }

        public string Name { get; set; }

        public string Conductor { get; set; }

        public string Group { get; set; }

        public string City { get; set; }

        public string Country { get; set; }

        public float Latitude { get; set; }

        public float Longitude { get; set; }

        public int MaxConnection { get; set; }

        public string ProxyName { get; set; }

        public int ProxyPort { get; set; }

        public string Range { get; set; }

        public int SurveyId { get; set; }

        /// <summary>
        /// Lists that display sessions show Name rather than SessionName; an unset Name gives null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
   
    public delegate void BlackboxConnectedEvent(int id);
    public delegate void BlackboxDataReceivedEvent(int id, int kid, string value, bool voteComplete);
    public delegate void BlackboxDisconnectedEvent(int id);
    public delegate void BlackboxTimestampEvent(int id, int kid, int timestamp);

    public interface ITransponder
    {
        event EventHandler<KeypadDataReceivedEventArgs> KeypadDataReceived;
        event EventHandler<KeypadMsgTimeoutEventArgs> KeypadMsgTimeout;
    }

    // Define methods using an Interface
    public interface CallbackBlackboxListener
    {
        void BlackboxConnectedEvent(int id);
        void BlackboxDisconnectedEvent(int id);
        void BlackboxDataReceivedEvent(int id, int kid, string value, bool voteComplete);
        void BlackboxTimestampEvent(int id, int kid, int timestamp);
    }

    public interface ServerBlackboxListener : IBaseStationMgr
    {
        /// <summary>
        /// Declaring these with new hides same-signature IBaseStationMgr members, so one public
        /// method in an implementing class can serve both interfaces.
        /// </summary>
        new void AddClient(string name);
        new void SendMessage(string msg);
        new string GetServerDataSource();
    }

    public interface IRemoteBlackbox : IBaseStationMgr
    {
        event BlackboxConnectedEvent OnBlackboxConnectedEvent;
        event BlackboxDisconnectedEvent OnBlackboxDisconnectedEvent;
        event BlackboxDataReceivedEvent OnBlackboxDataReceivedEvent;
        event BlackboxTimestampEvent OnBlackboxTimestampEvent;
        new void AddCallBack(BlackboxEvent e);
        new string Client { set; }
        new void SendMessage(string msg);
        new string GetServerDataSource();
    }

    /// <summary>
    /// Values start at 1, so the default value 0 matches no named type; G3 = 4 is the code the G3
    /// base-station constructors pass to their base.
    /// </summary>
    public enum FleetWoodBaseStationTypes
    {
        G2 = 1,
        IQ = 2,
        SR = 3,
        G3 = 4
    };
}
