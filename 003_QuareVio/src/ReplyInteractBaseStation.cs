/*
 * Adapts a ReplyInteract SDK base station to the BasicBaseStation interface. Connect lazily builds
 * the SDK objects, most of them static and shared by all instances, and subscribes this instance's
 * handlers to them. StartPolling and StopPolling pick one SDK voting object from the mode flags
 * and the inherited digit settings. Key events from that object are filtered by base tag,
 * converted to digits and passed to ProcessDigits before a timestamp event is raised. Base online,
 * configuration and feature callbacks fill static per-base tables indexed by base ID minus one,
 * and some of them close the waiting dialogs. TRACE is defined so the Trace.WriteLine calls here
 * take effect.
 */
#define TRACE

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using BaseStationMgr;
using ReplyInteract;
using Global;

namespace QuareVio
{
    public class ReplyInteractBaseStation : BasicBaseStation
    {
        #region Attributes

        /// <summary>
        /// SDK objects in static fields are shared by every instance and created once by
        /// InitSunVote, and all of them are bound to the same conn.
        /// </summary>
        private static BaseConnection conn = null;
        private static BaseManage mgr = null;
        private static KeypadManage keypadMgr = null;
        private static Choices choices = null;
        private static Sequence sequence = null;
        private static Number number = null;
        private static HardwareMonitor hardwareTest = null;
        /// <summary>
        /// Unlike the static SDK objects above, the cloze and true/false objects belong to each
        /// instance.
        /// </summary>
        private Cloze texting = null;
        private TrueFalse judge = null;

        /// <summary>
        /// Set by Connect and cleared by Disconnect. It tracks only this instance's handler
        /// subscriptions, not the state of the shared connection.
        /// </summary>
        bool connected = false;
        private static bool baseAvailable = false;
        /// <summary>
        /// Must stay declared before the tables below. Static initializers run in text order, so
        /// moving it after them would size every table at 0.
        /// </summary>
        private static int MAX_BASE_STATION = 8; //RTD
        /// <summary>
        /// Slot i holds base ID i + 1. conn_BaseOnLine sets an entry to true when that base reports
        /// state 1, and because the table is static the value is kept across instances.
        /// </summary>
        private static bool[] baseAvailableTable = new bool[MAX_BASE_STATION]; // false

        /// <summary>
        /// Per-base values from mgr_BasicFeature, indexed by base ID minus one like the
        /// availability table.
        /// </summary>
        private static int[] baseTurnOffTable = new int[MAX_BASE_STATION];
        private static int[] baseFeedbackTable = new int[MAX_BASE_STATION];
        private static int[] baseSubmissionTable = new int[MAX_BASE_STATION];
        /// <summary>
        /// Filled by mgr_BaseConfig with the channel each base reports.
        /// </summary>
        private static int[] replyInteractChannelTable = new int[MAX_BASE_STATION];
        private object testObj;

        // Thread for command dialog box of security pairing
        private WaitingReplyInteract waitDlg;

        // Thread for command dialog box of changing channel
        private WaitingReplyInteract waitChannelDlg;

        // Thead to handle Security dialog box
        private bool tempThreadStop;

        // Harware test
        private bool hardwareTestON;

        // for form update
        protected Control ctl;
        private string fullStringConnection = "1-8";

        // ReplyInteract Port
        private static string stringConnection = "";
        protected string baseVersion = "Not defined"; // base version
        protected int port;
        protected int keyOffTime = 45;
        protected int commitMode = 1;
        protected int channel;
        /// <summary>
        /// Filled by UnLockKeys, either with 0 through 9 or with the expanded range.
        /// </summary>
        private List<int> keys;
        private object ObjLock = new object();
        protected int buzzerMode = 0;
        private static bool globalConnected = false;

        private bool batteryLevelFlag;
        private bool yesNoAbs;
        private bool sms = false;

        // For TCP Ethernet option
        private static string iPAddressList = "";
        private string IPAddress = "";

        #endregion

        /// <summary>
        /// Each constructor that takes a port appends it to the static connection string, so the
        /// string collects the ports of every instance created since the last
        /// resetConnectionString.
        /// </summary>
        public ReplyInteractBaseStation(int port)
            :
            base(port)
        {
            this.port = port;
            addPortToConnectionString(port);
        }

        /// <summary>
        /// Records the IP both on this instance and in the static comma-separated IP list. The IP
        /// is added before the port.
        /// </summary>
        public ReplyInteractBaseStation(string ip, int port)
            :
            base(port)
        {
            this.port = port;
            this.IPAddress = ip;
            addIPToConnectionString(ip);
            addPortToConnectionString(port);
        }

        /// <summary>
        /// Attach only writes a trace line and returns null, so the host form is not used further.
        /// </summary>
        public ReplyInteractBaseStation(int port, Form host)
            :
            this(port)
        {
            Attach(host);
        }

        /// <summary>
        /// The host form is ignored, and this chains to the port-and-control constructor.
        /// </summary>
        public ReplyInteractBaseStation(int port, Control ctl, Form host)
            :
            this(port, ctl)
        {
        }

        /// <summary>
        /// Only this constructor and SetPort assign id. The key handlers compare the event's base
        /// tag against id, so here tags equal to the port number are accepted.
        /// </summary>
        public ReplyInteractBaseStation(int port, Control ctl)
            :
            base(port)
        {
            this.port = port;
            this.id = port;
            this.ctl = ctl;
            addPortToConnectionString(port);
        }

        /// <summary>
        /// Clears the static port and IP lists shared by all instances. If it is not called before
        /// building a new set of stations, the old entries stay in the lists.
        /// </summary>
        public static void resetConnectionString()
        {
            stringConnection = "";
            iPAddressList = "";
        }

        private bool addPortToConnectionString(int port)
        {
            // The containment test matches whole comma-separated entries; the false return is
            // ignored by every caller.
            if (("," + stringConnection + ",").IndexOf("," + port + ",") != -1)
            {
                return false;
            }
            // An empty list takes the port alone, so no leading comma appears. With "1,12", port 2
            // tests ",1,12," for ",2,", finds nothing and gives "1,12,2". Port 1 finds ",1," and
            // leaves the string unchanged.
            if (stringConnection.Length == 0)
            {
                stringConnection = port.ToString();
            }
            else
            {
                stringConnection = stringConnection + "," + port.ToString();
            }
            return true;
        }

        /// <summary>
        /// Unlike the port list, IPs are appended without a duplicate check, so the same address
        /// can appear more than once.
        /// </summary>
        private void addIPToConnectionString(string ip)
        {
            if (iPAddressList.Length == 0)
            {
                iPAddressList = iPAddressList + ip;
            }
            else
            {
                iPAddressList = iPAddressList + "," + ip;
            }
        }

        /// <summary>
        /// Sets id to 1 whatever the port, so afterwards key events are handled only for base tag
        /// "1".
        /// </summary>
        public void SetPort(int port)
        {
            this.port = port;
            this.id = 1;
            addPortToConnectionString(port);
        }

        public string GetIPAddress()
        {
            return this.IPAddress;
        }

        public Control Attach(Form host)
        {
            try
            {
                Trace.WriteLine("ReplyInteractBaseStation Attach  ");
            }
            catch (Exception exp)
            {
                Trace.WriteLine("Attach " + exp.Message + exp.StackTrace + exp.InnerException);
            }

            return null;
        }

        public void Detach(Form host)
        {
        }

        #region Get Properties

        public override int GetPort()
        {
            return port;
        }

        public override string GetProduct()
        {
            return "Reply Interact";
        }

        public override string GetSerialNumber()
        {
            return "";
        }

        // Get Base Version
        public override string GetBaseVersion()
        {
            return baseVersion;
        }

        public override bool IsConnected()
        {
            return connected;
        }

        #endregion

        #region Attributes Access

        public int KeyOffTime
        {
            get { return keyOffTime; }
            set { keyOffTime = value; }
        }

        public int CommitMode
        {
            get { return commitMode; }
            set { commitMode = value; }
        }

        public int BuzzerMode
        {
            get { return buzzerMode; }
            set { buzzerMode = value; }
        }

        #endregion

        #region SunVote API

        /// <summary>
        /// Creates each SDK object only if its field is still null, so repeated calls and later
        /// instances reuse the static ones. Every object is bound to the single conn, through
        /// either let_BaseConnection or the BaseConnection property.
        /// </summary>
        private void InitSunVote()
        {
            if (conn == null)
            {
                conn = new BaseConnectionClass();
            }
            if (mgr == null)
            {
                mgr = new BaseManageClass();
                mgr.BaseConnection = conn;
            }
            if (choices == null)
            {
                choices = new ChoicesClass();
                choices.let_BaseConnection(conn);
            }
            if (sequence == null)
            {
                sequence = new SequenceClass();
                sequence.let_BaseConnection(conn);
            }
            if (number == null)
            {
                number = new NumberClass();
                number.let_BaseConnection(conn);
            }
            if (keypadMgr == null)
            {
                keypadMgr = new KeypadManageClass();
                keypadMgr.let_BaseConnection(conn);
            }
            if (hardwareTest == null)
            {
                hardwareTest = new HardwareMonitorClass();
                hardwareTest.let_BaseConnection(conn);
            }
            if (texting == null)
            {
                texting = new ClozeClass();
                texting.let_BaseConnection(conn);
            }
            if (judge == null)
            {
                judge = new TrueFalseClass();
                judge.BaseConnection = conn;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each call subscribes this instance's handlers again, so calling it twice without
        /// Disconnect makes every event reach the handlers twice. Because the event sources are
        /// static, every connected instance receives every base's events, which is why the key
        /// handlers filter on the base tag.
        /// </summary>
        public override void Connect()
        {
            InitSunVote();
            conn.add_BaseOnLine(new IBaseConnectionEvents_BaseOnLineEventHandler(conn_BaseOnLine));
            mgr.add_BaseConfig(new IBaseManageEvents_BaseConfigEventHandler(mgr_BaseConfig));
            mgr.add_BasicFeature(new IBaseManageEvents_BasicFeatureEventHandler(mgr_BasicFeature));
            mgr.add_BaseModelInfo(new IBaseManageEvents_BaseModelInfoEventHandler(mgr_BaseModelInfo));
            choices.KeyStatus += new IChoicesEvents_KeyStatusEventHandler(choices_KeyStatus);
            sequence.KeyStatus += new ISequenceEvents_KeyStatusEventHandler(sequence_KeyStatus);
            number.KeyStatus += new INumberEvents_KeyStatusEventHandler(number_KeyStatus);
            hardwareTest.KeyMonitorStatus += new IHardwareMonitorEvents_KeyMonitorStatusEventHandler(hardwareTest_KeyMonitorStatus);
            connected = true;
        }

        public override void Disconnect()
        {
            // Returning early when not connected avoids touching SDK objects that may still be
            // null if Connect never ran.
            if (!connected)
            {
                return;
            }
            conn.remove_BaseOnLine(new IBaseConnectionEvents_BaseOnLineEventHandler(conn_BaseOnLine));
            mgr.remove_BaseConfig(new IBaseManageEvents_BaseConfigEventHandler(mgr_BaseConfig));
            mgr.remove_BasicFeature(new IBaseManageEvents_BasicFeatureEventHandler(mgr_BasicFeature));
            mgr.remove_BaseModelInfo(new IBaseManageEvents_BaseModelInfoEventHandler(mgr_BaseModelInfo));
            // A new delegate for the same instance and method compares equal to the one added in
            // Connect, so -= removes that subscription.
            choices.KeyStatus -= new IChoicesEvents_KeyStatusEventHandler(choices_KeyStatus);
            sequence.KeyStatus -= new ISequenceEvents_KeyStatusEventHandler(sequence_KeyStatus);
            number.KeyStatus -= new INumberEvents_KeyStatusEventHandler(number_KeyStatus);
            hardwareTest.KeyMonitorStatus -= new IHardwareMonitorEvents_KeyMonitorStatusEventHandler(hardwareTest_KeyMonitorStatus);
            connected = false;
        }

        // Starts the SDK object of the selected voting mode
        public override void StartPolling(bool buffering)
        {
            base.StartPolling(buffering);
            // The first match wins: yesNoAbs, then sms, then a digitCount of -1 picks choices,
            // then a maxValidDigit above 10 picks number. For example, maxValidDigit 10 starts
            // sequence and 11 starts number.
            if (yesNoAbs)
            {
                judge.Start();
            }
            else if (sms)
            {
                texting.Start();
            }
            else if (digitCount == -1)
            {
                choices.Start();
            }
            else if (maxValidDigit > 10)
            {
                number.Start();
            }
            else
            {
                sequence.Start();
            }
        }

        public override void StopPolling()
        {
            // Must stop the same object that StartPolling started, so the flags and the inherited
            // digit settings must not change between the two calls.
            if (yesNoAbs)
            {
                judge.Stop();
            }
            else if (sms)
            {
                texting.Stop();
            }
            else if (digitCount == -1)
            {
                choices.Stop();
            }
            else if (maxValidDigit > 10)
            {
                number.Stop();
            }
            else
            {
                sequence.Stop();
            }
            // Because the flags are cleared after each stop, SetSoftKeyYesNoAbsFlag or SetSmsFlag
            // must be called again before every poll that needs them.
            yesNoAbs = false;
            sms = false;
            base.StopPolling();
        }

        // Read Properties from the configuration file
        public void setProperties(BaseStationInfo bsInfo)
        {
            // Only stores the values. Nothing reaches the base until applyProperties,
            // applyCommitMode or resetCommitMode calls SetBasicFeature.
            if (bsInfo.Buzzer)
            {
                buzzerMode = 1;
            }
            else
            {
                buzzerMode = 0;
            }

            keyOffTime = bsInfo.KeyOffTime;
            if (bsInfo.CommitMode)
            {
                commitMode = 1;
            }
            else
            {
                commitMode = 0;
            }
        }

        /// <summary>
        /// Uses the same mapping as setProperties, with Buzzer true giving buzzerMode 1 and
        /// CommitMode true giving commitMode 1, then sends the values to the base.
        /// </summary>
        public void applyProperties(BaseStationInfo bsInfo)
        {
            if (bsInfo.Buzzer)
            {
                buzzerMode = 1;
            }
            else
            {
                buzzerMode = 0;
            }

            keyOffTime = bsInfo.KeyOffTime;
            if (bsInfo.CommitMode)
            {
                commitMode = 1;
            }
            else
            {
                commitMode = 0;
            }

            Trace.WriteLine("Apply Properties ReplyInteract keyOffTime " + keyOffTime +",buzzerMode " +buzzerMode + ",commitMode " + commitMode);
            // mgr is created by InitSunVote, so Connect must have run first. The base is addressed
            // by port, and 0 is passed in the two other slots.
            mgr.SetBasicFeature(port, 0, keyOffTime, 0, buzzerMode, commitMode); // for base
        }

        /// <summary>
        /// Sends a commit mode to the base without changing the stored commitMode, so
        /// resetCommitMode can later send the stored value back.
        /// </summary>
        public void applyCommitMode(int tempCommitMode)
        {
            mgr.SetBasicFeature(port, 0, keyOffTime, 0, buzzerMode, tempCommitMode);
        }

        // Reset the Backup commit mode.
        public void resetCommitMode()
        {
            // Resends the stored commitMode, undoing any value from applyCommitMode. keyOffTime
            // and buzzerMode are resent as stored.
            mgr.SetBasicFeature(port, 0, keyOffTime, 0, buzzerMode, commitMode);
        }

        // Write a message on the screen of the keypad
        // Possible only in RTD.
        public override void DisplayKeypadMessage(string message)
        {
            // Nothing further happens even when connected.
            if (!connected)
            {
                return;
            }
        }

        public override void DisplayKeypadMessage(string message, int keypadNum)
        {
        }

        // Clear the Keypad List
        public override void ClearKeypadList()
        {
            base.ClearKeypadList();
        }

        // Add keypad to the keypad list
        public override void AddKeypads(string range)
        {
            Trace.WriteLine("AddKeypads ReplyInteract " + range);
            // The list itself is kept by the base class, and this override only adds a trace line.
            base.AddKeypads(range);
        }

        // Remove keypad from the keypad list
        public override void RemoveKeypads(string range)
        {
            Trace.WriteLine("RemoveKeypads ReplyInteract " + range);
            base.RemoveKeypads(range);
        }

        // Activate keypad
        public override void UnLockKeys(string range)
        {
            // "*" unlocks keys 0 through 9. Any other range goes through the inherited
            // ExpandRange.
            if (range.Equals("*"))
            {
                keys = new List<int>();
                for (int i = 0; i <= 9; i++)
                {
                    keys.Add(Convert.ToInt32(i.ToString()));
                }
            }
            else
            {
                keys = ExpandRange(range);
            }
        }

        // Deactivate keypad
        public override void LockAllKeys()
        {
            // Always throws, so callers must not use it to lock keys on this base.
            throw new Exception("The method or operation is not possible.");
        }

        // Determine whether the base is ready to be used
        // For now always returns true
        public override bool IsBaseReady()
        {
            return true;
        }

        // Select the Moment To Moment Voting
        public override void SelectMomentToMomentVoting(int count, BaseStationMgr.MomentToMomentVotingResolution res)
        {
        }

        // Set Softkey All Expect The YES, NO and ABSTAIN keypad value
        public override void SetSoftKeyYesNoAbsFlag()
        {
            Trace.WriteLine(">> !! >> yesNoAbs");
            // The flag holds until StopPolling clears it and takes precedence over sms and the
            // digit settings when polling starts.
            yesNoAbs = true;
        }

        // For set SMS voting in the base
        public override void SetSmsFlag()
        {
            Trace.WriteLine(">> !! >> sms");
            sms = true;
        }

        // Select the Speed Scoring Voting
        public override void SelectSpeedScoringVoting(int count)
        {
        }

        // Select the Single Digit Voting
        public override void SelectSingleDigitVoting(bool firstDigit)
        {
            base.SelectSingleDigitVoting(firstDigit);
        }

        // Select the Multiple Digits Voting
        public override void SelectMultipleDigitVoting(int min, int max)
        {
            base.SelectMultipleDigitVoting(min, max);
        }

        //Set the channel for a group of bases. Must be called before openning the communication.
        public override void SetActiveChannels(String channels)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        // Get the ReplyInteract Channel
        public override int GetChannel()
        {
            return this.channel;
        }

        // Set the ReplyInteract Channel
        public override void SetChannel(int channel)
        {
                // Only stores the value, and nothing here sends it to the base.
                this.channel = channel;
        }

        // Request the battery Level to each clicker keypad
        // if initialization is true we can publish the result in the Diagnostic tool
        public override void RequestBatteryLevel(bool initialization)
        {
            // We can publish the result from Diagnostic Tool.
            this.batteryLevelFlag = initialization;
            // Only the flag is recorded, and no request is sent to the keypads here.
            return;
        }

        // Request the Timestamp to each clicker keypad
        public override void RequestTimestamp()
        {
            return;
        }

        public override string[] GetSerialNumberKeypadList()
        {
            // Returns an empty array, never null.
            return new string[0];
        }

        public string ConvertValue(string input)
        {
            if (input.Equals("A"))
            {
                return "1";
            }
            else if (input.Equals("B"))
            {
                return "2";
            }
            else if (input.Equals("C"))
            {
                return "3";
            }
            else if (input.Equals("D"))
            {
                return "4";
            }
            else if (input.Equals("E"))
            {
                return "5";
            }
            else if (input.Equals("F"))
            {
                return "6";
            }
            else if (input.Equals("G"))
            {
                return "7";
            }
            else if (input.Equals("H"))
            {
                return "8";
            }
            else if (input.Equals("I"))
            {
                return "9";
            }
            else if (input.Equals("J"))
            {
                return "0";
            }
            return "";
        }

        void conn_BaseOnLine(int BaseID, int BaseState)
        {
            try
            {
                Trace.WriteLine(">>BASE ID: " + BaseID + ">> BaseState:" + BaseState);

                // A state of -4 while connected is only traced and does not clear baseAvailable or
                // the table.
                if ((BaseState == -4) && (connected == true))
                {
                    Trace.WriteLine("ReplyInteract Connection out ! RC = -4.");
                }
                else
                {
                    if (BaseState == 1)
                    {
                        baseAvailable = true;
                        // State 1 marks the base available. A BaseID of 0 would index -1 and go to
                        // the catch, while IDs above 8 are skipped by this length check.
                        if (BaseID <= baseAvailableTable.Length)
                        {
                            baseAvailableTable[BaseID - 1] = true;
                        }
                    }
                }

                // A report from base 8 also closes the pairing wait dialog, whatever state it
                // reports.
                if (BaseID == 8)
                {
                    Trace.WriteLine("BaseID == 8 >> " + waitDlg + "," + testObj);
                    if (waitDlg != null)
                    {
                        Trace.WriteLine("Close waitDlg from conn_BaseOnLine");
                        this.waitDlg.Close();
                        this.waitDlg = null;
                    }
                }
            }
            catch (Exception exp) {
                Trace.WriteLine("conn_BaseOnLine error : " + exp.StackTrace);
            }
        }

        public void mgr_BaseConfig(int baseId, int channel, int min, int max, int RF)
        {
            try
            {
                Trace.WriteLine("mgr_BaseConfig: " + baseId + "," + channel + "," + min + "," + max + "," + RF);

                // Records the base's channel, then finds the highest available base ID, and the
                // channel wait dialog closes only when the reporting base is that one. With bases
                // 1 and 3 available, maxId is 3 and only base 3's report closes it. With no base
                // available, maxId stays 0 and it is not closed here. A baseId outside 1 to 8
                // throws here and skips the dialog check.
                replyInteractChannelTable[baseId - 1] = channel;

                int maxId = 0;
                for (int i = 0; i < MAX_BASE_STATION; i++)
                {
                    if (baseAvailableTable[i])
                    {
                        maxId = i + 1;
                    }
                }
                Trace.WriteLine("mgr_BaseConfig: " + maxId);
                if ((baseId == maxId) && (waitChannelDlg != null))
                {
                    this.waitChannelDlg.Close();
                    waitChannelDlg = null;
                }
            }
            catch (Exception exp) {
                Trace.WriteLine("mgr_BaseConfig error : " + exp.StackTrace);
            }
        }

        // Receive Basic Feature information in Base Object.
        public void mgr_BasicFeature(int baseid, int reportMode, int turnOff, int backlight, int feedback, int submission)
        {
            try
            {
                Trace.WriteLine("mgr_BasicFeature: " + baseid + ",reportMode:" + reportMode + ",turnOff (channel?) :" + turnOff + ",backlight:" + backlight + ",feedback:" + feedback + ",submission:" + submission);

                // As in mgr_BaseConfig, an out-of-range baseid throws and is caught, so none of
                // the three values is stored.
                baseTurnOffTable[baseid - 1] = turnOff;
                baseFeedbackTable[baseid - 1] = feedback;
                baseSubmissionTable[baseid - 1] = submission;
            }
            catch (Exception exp) {
                Trace.WriteLine("mgr_BasicFeature error : " + exp.StackTrace);
            }
        }

        public void mgr_BaseModelInfo(int baseId, int model, int mainVersion, int subVersion, string info) {
            try
            {
                Trace.WriteLine("mgr_BaseModelInfo: " + baseId + "," + model + "," + mainVersion + "," + subVersion + "," + info);
            }
            catch (Exception exp) {
                Trace.WriteLine("mgr_BaseModelInfo error : " + exp.StackTrace);
            }
        }

        void choices_KeyStatus(string BaseTag, int KeyID, string KeyValue, double KeyTime) // ReplyInteract v2
        {
            try
            {
                Trace.WriteLine("choices_KeyStatus KeypadID: " + BaseTag + "," + KeyID + ">>>Key Value: " + KeyValue + ">>>KeyTime: " + KeyTime);

                // Events for other bases arrive too because the SDK objects are shared, so only
                // tags equal to id are handled. Letters are then converted to digits one by one
                // with ConvertValue before ProcessDigits runs.
                if (!BaseTag.Equals(id.ToString()))
                {
                    return;
                }
                string keyValueString = "";
                for (int i = 0; i < KeyValue.Length; i++)
                {
                    keyValueString = keyValueString + ConvertValue(KeyValue[i].ToString());
                }

                ProcessDigits(KeyID, keyValueString, "");

                // KeyTime is scaled by 1000 and truncated toward zero, so 1.2345 becomes 1234. The
                // timestamp event is raised only after the digits are processed.
                int timestamp = (int)(KeyTime * 1000);
                Global.BaseStationDataReceivedEvent ev = new Global.BaseStationDataReceivedEvent(base.GetId(), KeyID, "", timestamp, Global.BaseStationDataReceivedEvent.SUNVOTE);
                RaiseBaseStationTimestamp(this, ev);
            }
            catch (Exception exp)
            {
                Trace.WriteLine("choices_KeyStatus KeypadID error : " + exp.StackTrace);
            }
        }

        void sequence_KeyStatus(string BaseTag, int KeyID, string KeyValue, double KeyTime)
        {
            try
            {
                Trace.WriteLine("sequence_KeyStatus KeypadID: " + BaseTag + "," + KeyID + ">>>Key Value: " + KeyValue + ">>>KeyTime: " + KeyTime);

                if (!BaseTag.Equals(id.ToString()))
                {
                    return;
                }
                string keyValueString = "";
                for (int i = 0; i < KeyValue.Length; i++)
                {
                    keyValueString = keyValueString + ConvertValue(KeyValue[i].ToString());
                }

                ProcessDigits(KeyID, keyValueString, "");

                int timestamp = (int)(KeyTime * 1000);
                Global.BaseStationDataReceivedEvent ev = new Global.BaseStationDataReceivedEvent(base.GetId(), KeyID, "", timestamp, Global.BaseStationDataReceivedEvent.SUNVOTE);
                RaiseBaseStationTimestamp(this, ev);
            }
            catch (Exception exp)
            {
                Trace.WriteLine("sequence_KeyStatus KeypadID error : " + exp.StackTrace);
            }
        }

        void number_KeyStatus(string BaseTag, int KeyID, string KeyValue, double KeyTime)
        {
            try
            {
                Trace.WriteLine("number_KeyStatus KeypadID: " + BaseTag + "," + KeyID + ">>>Key Value: " + KeyValue + ">>>KeyTime: " + KeyTime);

                if (!BaseTag.Equals(id.ToString()))
                {
                    return;
                }
                // Unlike the choices and sequence handlers, the value is passed on without letter
                // conversion.
                string keyValueString = KeyValue;

                ProcessDigits(KeyID, keyValueString, "");

                int timestamp = (int)(KeyTime * 1000);
                Global.BaseStationDataReceivedEvent ev = new Global.BaseStationDataReceivedEvent(base.GetId(), KeyID, "", timestamp, Global.BaseStationDataReceivedEvent.SUNVOTE);
                RaiseBaseStationTimestamp(this, ev);
            }
            catch (Exception exp)
            {
                Trace.WriteLine("number_KeyStatus KeypadID error : " + exp.StackTrace);
            }
        }

        void hardwareTest_KeyMonitorStatus(string BaseTag, int KeyID, int InputStatus, int ChargeStatus, double BatteryVoltage, int RfIntensity)
        {
            // Voltage above 2.8 gives BATLEVEL4, above 2.6 gives BATLEVEL2, and anything else
            // BATLEVEL0, since the above-2.4 branch sets the default again. For example, 2.7 gives
            // BATLEVEL2, and exactly 2.8 also gives BATLEVEL2. There is no base tag filter here,
            // and no try block around raising the event.
            int batValue = Global.BaseStationDataReceivedEvent.BATLEVEL0;
            Trace.WriteLine("SunVote batteryLevel " + BatteryVoltage);
            if (BatteryVoltage > 2.8)
            {
                batValue = Global.BaseStationDataReceivedEvent.BATLEVEL4;
            }
            else if (BatteryVoltage > 2.6)
            {
                batValue = Global.BaseStationDataReceivedEvent.BATLEVEL2;
            }
            else if (BatteryVoltage > 2.4)
            {
                batValue = Global.BaseStationDataReceivedEvent.BATLEVEL0;
            }

            Trace.WriteLine("KeyMonitorStatus KeypadID: " + BaseTag + "," + KeyID + " ( " + base.GetId() + ")");

            // If BaseTag is not a number, the base's own id is kept.
            int baseID = base.GetId();
            try
            {
               baseID = Convert.ToInt32(BaseTag);
            }
            catch
            {

            }
            Global.BaseStationDataReceivedEvent ev = new Global.BaseStationDataReceivedEvent(baseID, KeyID, batValue, Global.BaseStationDataReceivedEvent.SUNVOTE, "");
            RaiseBaseStationBatteryLevel(this, ev);
        }

        public void CloseDialogBoxSecurity()
        {
            // Blocks its thread for up to 150 × 100 ms = 15 s, leaving early once tempThreadStop
            // becomes true, then closes whichever wait dialogs are still open. Called on the UI
            // thread, it would freeze the form while it sleeps.
            try
            {
                // Resetting the flag first means only a stop request made after this point can end
                // the wait early.
                tempThreadStop = false;
                Trace.WriteLine("CloseDialogBoxSecurity Thread " + waitDlg + "," + testObj);
                for (int i = 0; i < 150; i++)
                {
                    Thread.Sleep(100);
                    if (tempThreadStop)
                    {
                        break;
                    }
                }

                if (waitDlg != null)
                {
                    Trace.WriteLine("Close waitDlg from CloseDialogBoxSecurity");
                    this.waitDlg.Close();
                    this.waitDlg = null;
                }
                if (waitChannelDlg != null)
                {
                    this.waitChannelDlg.Close();
                    this.waitChannelDlg = null;
                }
                Trace.WriteLine("CloseDialogBoxSecurity out ");
            }
            catch (Exception exp)
            {
                Trace.WriteLine("CloseDialogBoxSecurity error " + exp.Message);
            }
        }

        public void CloseDialogAfter2Sec()
        {
            // Waits a fixed 2000 ms with no early exit, then closes both wait dialogs if they are
            // present. tempThreadStop is reset here but never read.
            try
            {
                tempThreadStop = false;
                Trace.WriteLine("CloseDialogAfter1Sec Thread ");

                Thread.Sleep(2000);

                if (waitDlg != null)
                {
                    Trace.WriteLine("Close waitDlg from CloseDialogAfter1Sec");
                    this.waitDlg.Close();
                    this.waitDlg = null;
                }
                if (waitChannelDlg != null)
                {
                    this.waitChannelDlg.Close();
                    this.waitChannelDlg = null;
                }
                Trace.WriteLine("CloseDialogAfter1Sec out ");
            }
            catch (Exception exp)
            {
                Trace.WriteLine("CloseDialogAfter1Sec error " + exp.Message);
            }
        }
        #endregion
    }
}
