// Stand-in of the Reply+ base SDK (ReplyPlusAPI.ReplyPlusAPIControl): the vendor's control is
// not available here. It drives simulated bases attached to this machine (SimulatedBase), with
// only the members that FleetWoodG3BaseStation calls. It holds no licensed fingerprint:
// ValidateAPI refuses every one, and Connect does nothing until the API is validated, which only
// a test's own call to MarkValidated may do.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ReplyPlusAPI
{
    /// <summary>
    /// A base attached to this machine: its identity, the votes its keypads send, its keypad list,
    /// the messages sent to keypads and the settings it was given.
    /// </summary>
    public class SimulatedBase
    {
        public string Serial;
        public int Channel;
        public string Version;
        public string Address;
        public int BaseID = 1;
        public Queue<string> Votes = new Queue<string>();
        public List<KeyValuePair<string, int>> Keypads = new List<KeyValuePair<string, int>>();
        public Dictionary<int, string> KeypadMessages = new Dictionary<int, string>();
        public Dictionary<string, object> Settings = new Dictionary<string, object>();
        internal ReplyPlusAPIControl Holder;

        /// <summary>
        /// A keypad's moment-to-moment data, raised on the control that holds the base.
        /// </summary>
        public void SendMoment(string sn, int keypadID, int battery, string momentData)
        {
            ReplyPlusAPIControl holder = Holder;
            if (holder != null)
            {
                holder.RaiseMomentToMoment(Serial, sn, keypadID, battery, momentData);
            }
        }

        /// <summary>
        /// A keypad's answer, queued as "sn|keypadID|timestamp|baseID|battery|answer|digitConf|valueConf".
        /// </summary>
        public void Vote(string sn, int keypadID, int timestamp, int battery, string answer)
        {
            lock (Votes)
            {
                Votes.Enqueue(sn + "|" + keypadID + "|" + timestamp + "|" + BaseID + "|" + battery + "|" + answer + "|100|100");
            }
        }
    }

    public class ReplyPlusAPIControl
    {
        public delegate void TDebugMessage(string baseSerial, string Message);
        public delegate void TErrorMessage(string baseSerial, string Error);
        public delegate void TOnKeypadPing(string baseSerial, string serialNumber, int keypadID);
        public delegate void TOnMomentToMoment(string baseSerial, string serialNumber, int keypadID, int batteryLevel, string momentData);
        public delegate void TOnKeypadNotAuthorized(string baseSerial, string serialNumber);

        public enum AnswerType { atMultipleChoice, atMc, atMultiAlphaNumSi, atMomentToMoment }
        public enum LineOnePrompt { cmCustomBlgs }
        public enum PngTimer { timOff, tim10Seconds }
        public enum AddrMode { amDiscrete, amRollcall }
        public enum BasePowerLevel { bpMinimum, bpMedium, bpHigh, bpMaximum, bpWiFi }
        public enum Band { bAll, bA, bB, bC, bAll2X, bA2X, bB2X }
        public enum MnuAccess { mSetAddrOnly, mFullMenu }

        private static readonly List<SimulatedBase> attached = new List<SimulatedBase>();
        private static bool validated;

        private SimulatedBase connected;
        private Dictionary<string, object> localSettings = new Dictionary<string, object>();

        public event TDebugMessage OnDebug;
        public event TErrorMessage OnError;
        public event TOnKeypadPing OnKeypadPing;
        public event TOnMomentToMoment OnMomentToMoment;
        public event TOnKeypadNotAuthorized OnKeypadNotAuthorized;

        /// <summary>
        /// Attaches a simulated base to this machine.
        /// </summary>
        public static SimulatedBase AttachBase(string serial, int channel, string version, string address)
        {
            SimulatedBase b = new SimulatedBase { Serial = serial, Channel = channel, Version = version, Address = address };
            lock (attached)
            {
                attached.Add(b);
            }
            return b;
        }

        /// <summary>
        /// Unplugs every simulated base.
        /// </summary>
        public static void DetachAll()
        {
            lock (attached)
            {
                attached.Clear();
            }
        }

        /// <summary>
        /// For a test's own call only: the program never validates the API.
        /// </summary>
        public static void MarkValidated(bool value)
        {
            validated = value;
        }

        /// <summary>
        /// No licensed fingerprint is held here, so every fingerprint is refused.
        /// </summary>
        public bool ValidateAPI(byte[] fingerprint)
        {
            if (OnError != null)
            {
                OnError("", "API fingerprint refused");
            }
            return false;
        }

        public bool Connected
        {
            get { return connected != null; }
        }

        public void Connect(string serial)
        {
            Take(b => string.IsNullOrEmpty(serial) ? b.Holder == null : b.Serial == serial);
        }

        public void Connect(string ip, int port)
        {
            Take(b => b.Address == ip);
        }

        private void Take(Func<SimulatedBase, bool> match)
        {
            if (!validated || connected != null)
            {
                return;
            }
            lock (attached)
            {
                // A serial or an address reaches its base even while a detection's control holds
                // it; only that holder gets the base's moment data and frees it.
                SimulatedBase b = attached.FirstOrDefault(match);
                if (b != null)
                {
                    if (b.Holder == null)
                    {
                        b.Holder = this;
                    }
                    connected = b;
                    if (OnDebug != null)
                    {
                        OnDebug(b.Serial, "Connected");
                    }
                }
            }
        }

        internal void RaiseMomentToMoment(string baseSerial, string sn, int keypadID, int battery, string momentData)
        {
            if (OnMomentToMoment != null)
            {
                OnMomentToMoment(baseSerial, sn, keypadID, battery, momentData);
            }
        }

        public void Disconnect()
        {
            if (connected != null)
            {
                if (connected.Holder == this)
                {
                    connected.Holder = null;
                }
                connected = null;
            }
        }

        private Dictionary<string, object> Settings
        {
            get { return connected != null ? connected.Settings : localSettings; }
        }

        private T Get<T>(string name, T value)
        {
            object o;
            return Settings.TryGetValue(name, out o) ? (T)o : value;
        }

        public string BaseSerial
        {
            get { return connected != null ? connected.Serial : null; }
        }

        public string BaseVersion
        {
            get { return connected != null ? connected.Version : null; }
        }

        public int BaseChannel
        {
            get { return connected != null ? connected.Channel : 0; }
            set
            {
                if (connected != null)
                {
                    connected.Channel = value;
                }
            }
        }

        public int CommunicationTimeout
        {
            get { return Get("CommunicationTimeout", 5000); }
            set { Settings["CommunicationTimeout"] = value; }
        }

        public bool KeyLockFeedback { set { Settings["KeyLockFeedback"] = value; } }
        public bool KeypadAlertEnabled { set { Settings["KeypadAlertEnabled"] = value; } }
        public PngTimer PingTimer { set { Settings["PingTimer"] = value; } }
        public bool AutoConnect { set { Settings["AutoConnect"] = value; } }
        public bool ShowReceived { set { Settings["ShowReceived"] = value; } }
        public bool ShowSending { set { Settings["ShowSending"] = value; } }
        public string CustomMessage { set { Settings["CustomMessage"] = value; } }
        public bool SMSEntry { set { Settings["SMSEntry"] = value; } }
        public bool KeypadBacklight { set { Settings["KeypadBacklight"] = value; } }
        public bool KeypadsPowerDown { set { Settings["KeypadsPowerDown"] = value; } }
        public AddrMode AddressMode { set { Settings["AddressMode"] = value; } }
        public BasePowerLevel PowerLevel { set { Settings["PowerLevel"] = value; } }
        public Band AvoidWifi { set { Settings["AvoidWifi"] = value; } }
        public bool PowerKeyDisabled { set { Settings["PowerKeyDisabled"] = value; } }
        public bool KeypadsOutOfRange { set { Settings["KeypadsOutOfRange"] = value; } }
        public MnuAccess MenuAccess { set { Settings["MenuAccess"] = value; } }

        public int MaxKeypadsAllowed
        {
            get { return Get("MaxKeypadsAllowed", 0); }
            set { Settings["MaxKeypadsAllowed"] = value; }
        }

        public int KeypadListCount
        {
            get { return connected != null ? connected.Keypads.Count : 0; }
        }

        /// <summary>
        /// The keypad list as "serial id,serial id".
        /// </summary>
        public string KeypadList
        {
            get { return connected != null ? string.Join(",", connected.Keypads.Select(k => k.Key + " " + k.Value)) : ""; }
        }

        public bool AddKeypad(string serial, int keypadID, bool isStatic)
        {
            if (connected == null || connected.Keypads.Count >= MaxKeypadsAllowed)
            {
                return false;
            }
            connected.Keypads.Add(new KeyValuePair<string, int>(serial, keypadID));
            return true;
        }

        public void RemoveKeypadByID(string keypadID)
        {
            if (connected != null)
            {
                connected.Keypads.RemoveAll(k => k.Value.ToString() == keypadID);
            }
        }

        public void ClearKeypadList()
        {
            if (connected != null)
            {
                connected.Keypads.Clear();
            }
        }

        public void UnlockKeys(string keys)
        {
            Settings["UnlockedKeys"] = keys;
        }

        public void LockKeys(string keys)
        {
            Settings["LockedKeys"] = keys;
        }

        public void BeginQuestion(int question, AnswerType answerType)
        {
            Settings["AnswerType"] = answerType;
        }

        public void BeginQuestion(LineOnePrompt prompt, int question, AnswerType answerType, string text)
        {
            Settings["AnswerType"] = answerType;
        }

        public void SendMsgByID(int keypadID, string message)
        {
            if (connected != null)
            {
                lock (connected.KeypadMessages)
                {
                    connected.KeypadMessages[keypadID] = message;
                }
            }
        }

        public void ClearDataBuffer()
        {
            if (connected != null)
            {
                lock (connected.Votes)
                {
                    connected.Votes.Clear();
                }
            }
        }

        public int NumberOfKeypadVotes
        {
            get
            {
                if (connected == null)
                {
                    return 0;
                }
                lock (connected.Votes)
                {
                    return connected.Votes.Count;
                }
            }
        }

        public string GetNextKeypadVote()
        {
            lock (connected.Votes)
            {
                return connected.Votes.Dequeue();
            }
        }
    }
}
