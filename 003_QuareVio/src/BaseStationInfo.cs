using System;

namespace BaseStationMgr
{
    /// <summary>
    /// One receiver station as it is saved in the data file: its kind, its keypad range
    /// ("start-stop") and the settings of its dialogs.
    /// </summary>
    [Serializable]
    public class BaseStationInfo
    {
        public BaseStationTypes Type { get; set; }
        public string Range { get; set; }
        public int Port { get; set; }
        public int Channel { get; set; }
        public string SerialNumber { get; set; }
        public string IPAddress { get; set; }
        public string BaseVersion { get; set; }
        public int TimeOut { get; set; }
        public bool Buzzer { get; set; }
        public bool CommitMode { get; set; }
        public int KeyOffTime { get; set; }
        public bool Dynamic { get; set; }
        public PowerLevelEnum PowerLevel { get; set; }
        public WifiAvoidanceEnum WifiAvoidance { get; set; }
        public bool G3Beep { get; set; }
        public bool G3Menu { get; set; }
        public bool G3PowerKey { get; set; }
        public bool G3AutoLogoff { get; set; }
        public bool G3BacklightPolling { get; set; }
        public bool G3Backlight { get; set; }
        public bool ContinueSession { get; set; }
        public string ByopadName { get; set; }

        /// <summary>
        /// The kind as the grid shows it.
        /// </summary>
        public string TypeString
        {
            get
            {
                switch (Type)
                {
                    case BaseStationTypes.FLEETWOODSRTYPE:
                        return QuareVio.KeypadMgrRes.KeypadSR;
                    case BaseStationTypes.FLEETWOODG2TYPE:
                        return QuareVio.KeypadMgrRes.KeypadG2;
                    case BaseStationTypes.FLEETWOODIQTYPE:
                        return QuareVio.KeypadMgrRes.KeypadIQ;
                    case BaseStationTypes.FLEETWOODG3TYPE:
                        return QuareVio.KeypadMgrRes.KeypadG3;
                    case BaseStationTypes.FLEETWOODTYPE:
                        return QuareVio.KeypadMgrRes.KeypadNotDefined;
                    default:
                        return Type.ToString();
                }
            }
        }
    }

    public enum BaseStationTypes
    {
        FLEETWOODTYPE,
        FLEETWOODSRTYPE,
        FLEETWOODG2TYPE,
        FLEETWOODIQTYPE,
        FLEETWOODG3TYPE,
        MERIDIATYPE,
        REPLYINTERACTTYPE,
        ENGAGETYPE,
        INFOMANTISTYPE,
        BLACKBOXTYPE,
        REPLYLEAFTYPE
    }

    /// <summary>
    /// The G3 power levels. The properties dialog writes the second name of each pair, the station
    /// reads the first: both stand for the same value.
    /// </summary>
    public enum PowerLevelEnum
    {
        pyMinimum = 0,
        [System.Xml.Serialization.XmlIgnore] Low = 0,
        pyMedium = 1,
        [System.Xml.Serialization.XmlIgnore] Mid = 1,
        pyMaximum = 2,
        [System.Xml.Serialization.XmlIgnore] High = 2,
        pyNormal = 3,
        [System.Xml.Serialization.XmlIgnore] EuroMax = 3,
        pyWiFiNormal = 4,
        [System.Xml.Serialization.XmlIgnore] UsMax = 4
    }

    /// <summary>
    /// The WiFi channels a G3 base avoids, in the order of the dialog's list; as PowerLevelEnum,
    /// each value has the station's name and the dialog's.
    /// </summary>
    public enum WifiAvoidanceEnum
    {
        wifiNone = 0,
        [System.Xml.Serialization.XmlIgnore] None = 0,
        wifiLow = 1,
        [System.Xml.Serialization.XmlIgnore] Low = 1,
        wifiMedium = 2,
        [System.Xml.Serialization.XmlIgnore] Mid = 2,
        wifiHigh = 3,
        [System.Xml.Serialization.XmlIgnore] High = 3,
        wifiNone2X = 4,
        [System.Xml.Serialization.XmlIgnore] LowMid = 4,
        wifiLow2X = 5,
        [System.Xml.Serialization.XmlIgnore] LowHigh = 5,
        wifiMedium2X = 6,
        [System.Xml.Serialization.XmlIgnore] MidHigh = 6
    }
}
