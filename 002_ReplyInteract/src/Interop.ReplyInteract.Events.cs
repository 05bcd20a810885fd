/*
 * Declares the delegate types that carry each COM event to .NET handlers, and the callback
 * interfaces that event sources call. Each IBaseConnectionEvents_ and IBaseManageEvents_ delegate
 * has exactly the parameters of the interface method of the same name, because the sink helpers
 * implement these interfaces and pass each call's arguments straight into the delegate of that
 * name. The ISignInEvents, Choices, Sequence, Number and HardwareMonitor delegates type the events
 * declared in Interop.ReplyInteract.Interfaces.cs. Changing a signature here means changing the
 * matching interface method, sink method and handlers together.
 */
namespace ReplyInteract
{
    /// <summary>
    /// Two ints, matching IBaseConnectionEvents.BaseOnLine; IBaseConnectionEvents_SinkHelper
    /// invokes a delegate of this type with the arguments it receives.
    /// </summary>
    public delegate void IBaseConnectionEvents_BaseOnLineEventHandler(int BaseID, int BaseState);

    /// <summary>
    /// OutputData, InputData and DebugDate share one shape, an int and a string, but are three
    /// distinct delegate types; C# does not convert between delegate types, so a handler must be
    /// created for each type it attaches to.
    /// </summary>
    public delegate void IBaseConnectionEvents_OutputDataEventHandler(int BaseID, string Data);

    public delegate void IBaseConnectionEvents_InputDataEventHandler(int BaseID, string Data);

    public delegate void IBaseConnectionEvents_DebugDateEventHandler(int BaseID, string Data);

    /// <summary>
    /// The six parameters have the same names and order as those of IBaseManage.SetBasicFeature.
    /// </summary>
    public delegate void IBaseManageEvents_BasicFeatureEventHandler(int BaseID, int ReportMode, int TurnOff, int Backlight, int Feedback, int Submission);

    public delegate void IBaseManageEvents_BaseAddConfigEventHandler(int BaseID, int AddConfig);

    public delegate void IBaseManageEvents_BaseBootLoaderEventHandler(int BaseID, int BootLoader);

    /// <summary>
    /// Channel, MinKeyID, MaxKeyID and RF follow BaseID, the same order in which
    /// IBaseManageEvents_SinkHelper.BaseConfig forwards them.
    /// </summary>
    public delegate void IBaseManageEvents_BaseConfigEventHandler(int BaseID, int Channel, int MinKeyID, int MaxKeyID, int RF);

    public delegate void IBaseManageEvents_BaseEnabledMobileBaseEventHandler(int BaseID, int Enabled);

    public delegate void IBaseManageEvents_BaseGatewayAddressEventHandler(int BaseID, string GatewayAddress);

    public delegate void IBaseManageEvents_BaseIPAddressEventHandler(int BaseID, string IPAddress);

    public delegate void IBaseManageEvents_BaseMACAddressEventHandler(int BaseID, string MACAddress);

    public delegate void IBaseManageEvents_BaseMatchCodeEventHandler(int BaseID, int MatchCode);

    /// <summary>
    /// The only IBaseManageEvents delegate with three ints and a string after BaseID;
    /// BaseModelInfoEx carries its data as a single string instead.
    /// </summary>
    public delegate void IBaseManageEvents_BaseModelInfoEventHandler(int BaseID, int Model, int MainVersion, int SubVersion, string Info);

    public delegate void IBaseManageEvents_BaseModelInfoExEventHandler(int BaseID, string ModelInfo);

    public delegate void IBaseManageEvents_BaseMultichannelEventHandler(int BaseID, int Multichannel);

    public delegate void IBaseManageEvents_BaseSoftDogEventHandler(int BaseID, int SoftDog);

    public delegate void IBaseManageEvents_BaseSubnetMaskEventHandler(int BaseID, string SubnetMask);

    public delegate void IBaseManageEvents_CheckCodeFirstEventHandler(int BaseID, int CheckCode);

    public delegate void IBaseManageEvents_ChannelAutoChangeEventHandler(int BaseID, int Channel);

    public delegate void IBaseManageEvents_ChannelEvaluateEventHandler(int BaseID, int Evaluation);

    public delegate void IBaseManageEvents_ChannelInterferenceEventHandler(int BaseID, int Interference);

    public delegate void IBaseManageEvents_KeyIDHideEventHandler(int BaseID, int Hide);

    public delegate void IBaseManageEvents_KeyLanguageEventHandler(int BaseID, int Language);

    public delegate void IBaseManageEvents_KeySharesShowEventHandler(int BaseID, int Show);

    public delegate void IBaseManageEvents_KeyVibrationEventHandler(int BaseID, int Vibration);

    /// <summary>
    /// MatchStatus and MatchStatusEx delegates have the same shape but are separate types, each
    /// held in its own sink field.
    /// </summary>
    public delegate void IBaseManageEvents_MatchStatusEventHandler(int BaseID, int Status);

    public delegate void IBaseManageEvents_MatchStatusExEventHandler(int BaseID, int Status);

    public delegate void IBaseManageEvents_RouterNameEventHandler(int BaseID, string RouterName);

    public delegate void IBaseManageEvents_RouterPwdEventHandler(int BaseID, string RouterPwd);

    /// <summary>
    /// Unlike the IBaseManageEvents delegates, the ISignInEvents ones carry no BaseID, and every
    /// one of them starts with the string strRetMsg.
    /// </summary>
    public delegate void ISignInEvents_KeyStatusEventHandler(string strRetMsg, int nCurrByte, int nTotalByte, string strTag);

    public delegate void ISignInEvents_KeyAuthorizeEventHandler(string strRetMsg, int nCurrByte, int nTotalByte);

    public delegate void ISignInEvents_BackgroundSignInStatusEventHandler(string strRetMsg, int nRetState);

    /// <summary>
    /// dUID is a double here and in KeyStatusSN, KeyLoginInfoSN and KeyStatusUID2, while
    /// KeyLoginHardInfoEx carries strUID as a string.
    /// </summary>
    public delegate void ISignInEvents_KeyPressStatusEventHandler(string strRetMsg, int nCurrByte, string strTag, double dUID);

    public delegate void ISignInEvents_KeyLoginStatusEventHandler(string strRetMsg, int nCurrByte, int nTotalByte, string strTag);

    public delegate void ISignInEvents_DynamicIDEventHandler(string strRetMsg, int Status, string TipsInfo, int Time);

    public delegate void ISignInEvents_KeyLoginHardInfoEventHandler(string strRetMsg, int nUseTimes, int nLeftTimes, int nSignInTimes, int nTimeCount, string strTag);

    public delegate void ISignInEvents_KeyAuthorizeSNEventHandler(string strRetMsg, int nCurrByte, string pstrSN, int nCount);

    public delegate void ISignInEvents_KeyLoginStatusSNEventHandler(string strRetMsg, int nCurrByte, string pstrSN, int nCount, string strTag);

    /// <summary>
    /// The order differs from KeyLoginStatusSN: here pstrSN comes before nCurrByte, so arguments
    /// cannot be passed across the two by position.
    /// </summary>
    public delegate void ISignInEvents_KeyStatusSNEventHandler(string strRetMsg, string pstrSN, int nCurrByte, string strTag, double dUID);

    public delegate void ISignInEvents_KeyLoginInfoSNEventHandler(string strRetMsg, string pstrSN, int nIndex, int nUseTimes, int nLeftTimes, int nSignInTimes, string strTag, double dUID);

    public delegate void ISignInEvents_KeyLoginHardInfoExEventHandler(string strRetMsg, int nUseTimes, int nLeftTimes, string strTag, string pstrSN, string strUID);

    public delegate void ISignInEvents_KeyStatusUID2EventHandler(string strRetMsg, int nCurrByte, string strTag, double dUID, double dBoundingUID, int nIndex, string pstrSN);

    /// <summary>
    /// Same shape as KeyAuthorize, a string and two ints, but a separate type.
    /// </summary>
    public delegate void ISignInEvents_BaseCmdStatusEventHandler(string strRetMsg, int nCurrByte, int nTotalByte);

    /// <summary>
    /// The IBatchEvaluationEvents delegates start with a key or sn string or with a transfer status
    /// instead of strRetMsg, and each matches the IBatchEvaluationEvents method of the same name.
    /// </summary>
    public delegate void IBatchEvaluationEvents_KeyStatusEventHandler(string key, int Status, int code, string msg);

    public delegate void IBatchEvaluationEvents_DataDownloadEventHandler(int transferStatus, int dwSize, string fileSavedPath);

    public delegate void IBatchEvaluationEvents_KeyStatusSNEventHandler(string key, string SN, int Status, string msg);

    public delegate void IBatchEvaluationEvents_DataDownloadSNEventHandler(string sn, int transferStatus, string fileSavedPath);

    /// <summary>
    /// The Choices, Sequence and Number KeyStatus delegates share one shape, BaseTag, KeyID,
    /// KeyValue and KeyTime, yet stay three types, so each class's KeyStatus event needs a handler
    /// of its own type.
    /// </summary>
    public delegate void IChoicesEvents_KeyStatusEventHandler(string BaseTag, int KeyID, string KeyValue, double KeyTime);

    public delegate void ISequenceEvents_KeyStatusEventHandler(string BaseTag, int KeyID, string KeyValue, double KeyTime);

    public delegate void INumberEvents_KeyStatusEventHandler(string BaseTag, int KeyID, string KeyValue, double KeyTime);

    /// <summary>
    /// Takes BaseTag and KeyID like the KeyStatus delegates above, then three int values around
    /// BatteryVoltage, which is the only double among them.
    /// </summary>
    public delegate void IHardwareMonitorEvents_KeyMonitorStatusEventHandler(string BaseTag, int KeyID, int InputStatus, int ChargeStatus, double BatteryVoltage, int RfIntensity);

    /// <summary>
    /// IBaseConnectionEvents_SinkHelper implements this interface, so a method added here needs a
    /// matching method there.
    /// </summary>
    public interface IBaseConnectionEvents
    {
        void BaseOnLine(int BaseID, int BaseState);
        void OutputData(int BaseID, string Data);
        void InputData(int BaseID, string Data);
        void DebugDate(int BaseID, string Data);
    }

    /// <summary>
    /// IBaseManageEvents_SinkHelper implements all 26 of these methods, one per delegate field.
    /// </summary>
    public interface IBaseManageEvents
    {
        void BasicFeature(int BaseID, int ReportMode, int TurnOff, int Backlight, int Feedback, int Submission);
        void BaseAddConfig(int BaseID, int AddConfig);
        void BaseBootLoader(int BaseID, int BootLoader);
        void BaseConfig(int BaseID, int Channel, int MinKeyID, int MaxKeyID, int RF);
        void BaseEnabledMobileBase(int BaseID, int Enabled);
        void BaseGatewayAddress(int BaseID, string GatewayAddress);
        void BaseIPAddress(int BaseID, string IPAddress);
        void BaseMACAddress(int BaseID, string MACAddress);
        void BaseMatchCode(int BaseID, int MatchCode);
        void BaseModelInfo(int BaseID, int Model, int MainVersion, int SubVersion, string Info);
        void BaseModelInfoEx(int BaseID, string ModelInfo);
        void BaseMultichannel(int BaseID, int Multichannel);
        void BaseSoftDog(int BaseID, int SoftDog);
        void BaseSubnetMask(int BaseID, string SubnetMask);
        void CheckCodeFirst(int BaseID, int CheckCode);
        void ChannelAutoChange(int BaseID, int Channel);
        void ChannelEvaluate(int BaseID, int Evaluation);
        void ChannelInterference(int BaseID, int Interference);
        void KeyIDHide(int BaseID, int Hide);
        void KeyLanguage(int BaseID, int Language);
        void KeySharesShow(int BaseID, int Show);
        void KeyVibration(int BaseID, int Vibration);
        void MatchStatus(int BaseID, int Status);
        void MatchStatusEx(int BaseID, int Status);
        void RouterName(int BaseID, string RouterName);
        void RouterPwd(int BaseID, string RouterPwd);
    }

    /// <summary>
    /// Each method name here matches an ISignInEvents_Event event in
    /// Interop.ReplyInteract.Interfaces.cs, and each parameter list matches its ISignInEvents_
    /// delegate.
    /// </summary>
    public interface ISignInEvents
    {
        void KeyStatus(string strRetMsg, int nCurrByte, int nTotalByte, string strTag);
        void KeyAuthorize(string strRetMsg, int nCurrByte, int nTotalByte);
        void BackgroundSignInStatus(string strRetMsg, int nRetState);
        void KeyPressStatus(string strRetMsg, int nCurrByte, string strTag, double dUID);
        void KeyLoginStatus(string strRetMsg, int nCurrByte, int nTotalByte, string strTag);
        void DynamicID(string strRetMsg, int Status, string TipsInfo, int Time);
        void KeyLoginHardInfo(string strRetMsg, int nUseTimes, int nLeftTimes, int nSignInTimes, int nTimeCount, string strTag);
        void KeyAuthorizeSN(string strRetMsg, int nCurrByte, string pstrSN, int nCount);
        void KeyLoginStatusSN(string strRetMsg, int nCurrByte, string pstrSN, int nCount, string strTag);
        void KeyStatusSN(string strRetMsg, string pstrSN, int nCurrByte, string strTag, double dUID);
        void KeyLoginInfoSN(string strRetMsg, string pstrSN, int nIndex, int nUseTimes, int nLeftTimes, int nSignInTimes, string strTag, double dUID);
        void KeyLoginHardInfoEx(string strRetMsg, int nUseTimes, int nLeftTimes, string strTag, string pstrSN, string strUID);
        void KeyStatusUID2(string strRetMsg, int nCurrByte, string strTag, double dUID, double dBoundingUID, int nIndex, string pstrSN);
        void BaseCmdStatus(string strRetMsg, int nCurrByte, int nTotalByte);
    }

    /// <summary>
    /// Four callbacks; KeyStatus here has a different parameter list from ISignInEvents.KeyStatus
    /// even though the name is shared.
    /// </summary>
    public interface IBatchEvaluationEvents
    {
        void KeyStatus(string key, int Status, int code, string msg);
        void DataDownload(int transferStatus, int dwSize, string fileSavedPath);
        void KeyStatusSN(string key, string SN, int Status, string msg);
        void DataDownloadSN(string sn, int transferStatus, string fileSavedPath);
    }
}
