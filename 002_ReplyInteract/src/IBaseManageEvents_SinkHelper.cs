/*
 * Receives the base-management callbacks that a COM event source makes through IBaseManageEvents
 * and hands each one to the matching public delegate field, passing the arguments through
 * unchanged and in the same order. A callback whose field is null is accepted and dropped, so one
 * instance carries only the handlers it was given. The fields are public, so the owner fills them
 * in after construction and stores the Advise cookie in m_dwCookie.
 * IBaseManageEvents_EventProvider.Finalize later reads that cookie from each sink in its list to
 * unadvise it, and the internal constructor means only this assembly creates sinks.
 */
namespace ReplyInteract
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Sink that the COM source calls through IBaseManageEvents. Each sink forwards only
    /// the events whose delegate is set, so several sinks can share one connection point.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IBaseManageEvents_SinkHelper : IBaseManageEvents
    {
        /// <summary>
        /// Target for BasicFeature; it may hold a single delegate or a multicast chain, and on each
        /// call every target in the chain runs in the order it was combined.
        /// </summary>
        public IBaseManageEvents_BasicFeatureEventHandler m_BasicFeatureDelegate;

        public IBaseManageEvents_BaseAddConfigEventHandler m_BaseAddConfigDelegate;

        public IBaseManageEvents_BaseBootLoaderEventHandler m_BaseBootLoaderDelegate;

        /// <summary>
        /// Target for BaseConfig; while null, BaseConfig calls from the source return at once
        /// without effect.
        /// </summary>
        public IBaseManageEvents_BaseConfigEventHandler m_BaseConfigDelegate;

        public IBaseManageEvents_BaseEnabledMobileBaseEventHandler m_BaseEnabledMobileBaseDelegate;

        public IBaseManageEvents_BaseGatewayAddressEventHandler m_BaseGatewayAddressDelegate;

        /// <summary>
        /// Target for BaseIPAddress; like every field here it is read once per call, so a handler
        /// assigned later sees only the calls that come after it.
        /// </summary>
        public IBaseManageEvents_BaseIPAddressEventHandler m_BaseIPAddressDelegate;

        public IBaseManageEvents_BaseMACAddressEventHandler m_BaseMACAddressDelegate;

        public IBaseManageEvents_BaseMatchCodeEventHandler m_BaseMatchCodeDelegate;

        /// <summary>
        /// Target for BaseModelInfo, kept apart from m_BaseModelInfoExDelegate, so a sink can
        /// listen to one form of the model data without the other.
        /// </summary>
        public IBaseManageEvents_BaseModelInfoEventHandler m_BaseModelInfoDelegate;

        public IBaseManageEvents_BaseModelInfoExEventHandler m_BaseModelInfoExDelegate;

        public IBaseManageEvents_BaseMultichannelEventHandler m_BaseMultichannelDelegate;

        public IBaseManageEvents_BaseSoftDogEventHandler m_BaseSoftDogDelegate;

        public IBaseManageEvents_BaseSubnetMaskEventHandler m_BaseSubnetMaskDelegate;

        /// <summary>
        /// Target for CheckCodeFirst; the value is an int handed straight to the handler, with no
        /// checks in the sink.
        /// </summary>
        public IBaseManageEvents_CheckCodeFirstEventHandler m_CheckCodeFirstDelegate;

        public IBaseManageEvents_ChannelAutoChangeEventHandler m_ChannelAutoChangeDelegate;

        public IBaseManageEvents_ChannelEvaluateEventHandler m_ChannelEvaluateDelegate;

        public IBaseManageEvents_ChannelInterferenceEventHandler m_ChannelInterferenceDelegate;

        public IBaseManageEvents_KeyIDHideEventHandler m_KeyIDHideDelegate;

        public IBaseManageEvents_KeyLanguageEventHandler m_KeyLanguageDelegate;

        public IBaseManageEvents_KeySharesShowEventHandler m_KeySharesShowDelegate;

        public IBaseManageEvents_KeyVibrationEventHandler m_KeyVibrationDelegate;

        /// <summary>
        /// MatchStatus and MatchStatusEx have the same signature but separate fields, so a handler
        /// set on one is not called for the other.
        /// </summary>
        public IBaseManageEvents_MatchStatusEventHandler m_MatchStatusDelegate;

        public IBaseManageEvents_MatchStatusExEventHandler m_MatchStatusExDelegate;

        public IBaseManageEvents_RouterNameEventHandler m_RouterNameDelegate;

        /// <summary>
        /// Target for RouterPwd; the sink stores neither argument, and the string goes straight to
        /// the handler.
        /// </summary>
        public IBaseManageEvents_RouterPwdEventHandler m_RouterPwdDelegate;

        /// <summary>
        /// Cookie returned by Advise for this sink; Unadvise needs it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Checks the field and, if it is set, invokes it with BaseID first and the five settings
        /// after it; nothing is returned to the source, and an exception thrown by a handler leaves
        /// this method and goes back to its caller.
        /// </summary>
        public void BasicFeature(int BaseID, int ReportMode, int TurnOff, int Backlight, int Feedback, int Submission)
        {
            if (m_BasicFeatureDelegate != null)
            {
                m_BasicFeatureDelegate(BaseID, ReportMode, TurnOff, Backlight, Feedback, Submission);
            }
        }

        public void BaseAddConfig(int BaseID, int AddConfig)
        {
            if (m_BaseAddConfigDelegate != null)
            {
                m_BaseAddConfigDelegate(BaseID, AddConfig);
            }
        }

        public void BaseBootLoader(int BaseID, int BootLoader)
        {
            if (m_BaseBootLoaderDelegate != null)
            {
                m_BaseBootLoaderDelegate(BaseID, BootLoader);
            }
        }

        /// <summary>
        /// The handler gets the five ints by position, so the order of MinKeyID and MaxKeyID here
        /// must match the delegate type's order; the compiler cannot catch a swap, since both are
        /// int.
        /// </summary>
        public void BaseConfig(int BaseID, int Channel, int MinKeyID, int MaxKeyID, int RF)
        {
            if (m_BaseConfigDelegate != null)
            {
                m_BaseConfigDelegate(BaseID, Channel, MinKeyID, MaxKeyID, RF);
            }
        }

        public void BaseEnabledMobileBase(int BaseID, int Enabled)
        {
            if (m_BaseEnabledMobileBaseDelegate != null)
            {
                m_BaseEnabledMobileBaseDelegate(BaseID, Enabled);
            }
        }

        /// <summary>
        /// Whatever string the caller passes, including an empty or null one, reaches the handler
        /// as is; the sink neither parses nor checks the address.
        /// </summary>
        public void BaseGatewayAddress(int BaseID, string GatewayAddress)
        {
            if (m_BaseGatewayAddressDelegate != null)
            {
                m_BaseGatewayAddressDelegate(BaseID, GatewayAddress);
            }
        }

        public void BaseIPAddress(int BaseID, string IPAddress)
        {
            if (m_BaseIPAddressDelegate != null)
            {
                m_BaseIPAddressDelegate(BaseID, IPAddress);
            }
        }

        public void BaseMACAddress(int BaseID, string MACAddress)
        {
            if (m_BaseMACAddressDelegate != null)
            {
                m_BaseMACAddressDelegate(BaseID, MACAddress);
            }
        }

        public void BaseMatchCode(int BaseID, int MatchCode)
        {
            if (m_BaseMatchCodeDelegate != null)
            {
                m_BaseMatchCodeDelegate(BaseID, MatchCode);
            }
        }

        /// <summary>
        /// Mixes ints and a string; the three numbers after BaseID and then Info keep the positions
        /// of IBaseManageEvents_BaseModelInfoEventHandler.
        /// </summary>
        public void BaseModelInfo(int BaseID, int Model, int MainVersion, int SubVersion, string Info)
        {
            if (m_BaseModelInfoDelegate != null)
            {
                m_BaseModelInfoDelegate(BaseID, Model, MainVersion, SubVersion, Info);
            }
        }

        /// <summary>
        /// Unlike BaseModelInfo, this variant delivers the model data as one string, through its
        /// own field.
        /// </summary>
        public void BaseModelInfoEx(int BaseID, string ModelInfo)
        {
            if (m_BaseModelInfoExDelegate != null)
            {
                m_BaseModelInfoExDelegate(BaseID, ModelInfo);
            }
        }

        public void BaseMultichannel(int BaseID, int Multichannel)
        {
            if (m_BaseMultichannelDelegate != null)
            {
                m_BaseMultichannelDelegate(BaseID, Multichannel);
            }
        }

        public void BaseSoftDog(int BaseID, int SoftDog)
        {
            if (m_BaseSoftDogDelegate != null)
            {
                m_BaseSoftDogDelegate(BaseID, SoftDog);
            }
        }

        public void BaseSubnetMask(int BaseID, string SubnetMask)
        {
            if (m_BaseSubnetMaskDelegate != null)
            {
                m_BaseSubnetMaskDelegate(BaseID, SubnetMask);
            }
        }

        /// <summary>
        /// Forwards the int CheckCode unchanged; any range it has is set by the source, not tested
        /// here.
        /// </summary>
        public void CheckCodeFirst(int BaseID, int CheckCode)
        {
            if (m_CheckCodeFirstDelegate != null)
            {
                m_CheckCodeFirstDelegate(BaseID, CheckCode);
            }
        }

        public void ChannelAutoChange(int BaseID, int Channel)
        {
            if (m_ChannelAutoChangeDelegate != null)
            {
                m_ChannelAutoChangeDelegate(BaseID, Channel);
            }
        }

        public void ChannelEvaluate(int BaseID, int Evaluation)
        {
            if (m_ChannelEvaluateDelegate != null)
            {
                m_ChannelEvaluateDelegate(BaseID, Evaluation);
            }
        }

        public void ChannelInterference(int BaseID, int Interference)
        {
            if (m_ChannelInterferenceDelegate != null)
            {
                m_ChannelInterferenceDelegate(BaseID, Interference);
            }
        }

        public void KeyIDHide(int BaseID, int Hide)
        {
            if (m_KeyIDHideDelegate != null)
            {
                m_KeyIDHideDelegate(BaseID, Hide);
            }
        }

        public void KeyLanguage(int BaseID, int Language)
        {
            if (m_KeyLanguageDelegate != null)
            {
                m_KeyLanguageDelegate(BaseID, Language);
            }
        }

        public void KeySharesShow(int BaseID, int Show)
        {
            if (m_KeySharesShowDelegate != null)
            {
                m_KeySharesShowDelegate(BaseID, Show);
            }
        }

        public void KeyVibration(int BaseID, int Vibration)
        {
            if (m_KeyVibrationDelegate != null)
            {
                m_KeyVibrationDelegate(BaseID, Vibration);
            }
        }

        public void MatchStatus(int BaseID, int Status)
        {
            if (m_MatchStatusDelegate != null)
            {
                m_MatchStatusDelegate(BaseID, Status);
            }
        }

        /// <summary>
        /// Same parameters as MatchStatus but a different field and delegate type, so the two
        /// events are routed independently.
        /// </summary>
        public void MatchStatusEx(int BaseID, int Status)
        {
            if (m_MatchStatusExDelegate != null)
            {
                m_MatchStatusExDelegate(BaseID, Status);
            }
        }

        public void RouterName(int BaseID, string RouterName)
        {
            if (m_RouterNameDelegate != null)
            {
                m_RouterNameDelegate(BaseID, RouterName);
            }
        }

        /// <summary>
        /// Like the other string callbacks, the value goes to the handler during the call and is
        /// not kept by the sink.
        /// </summary>
        public void RouterPwd(int BaseID, string RouterPwd)
        {
            if (m_RouterPwdDelegate != null)
            {
                m_RouterPwdDelegate(BaseID, RouterPwd);
            }
        }

        /// <summary>
        /// Internal, so only this assembly creates sinks; the owner sets the delegate fields and
        /// the cookie on the returned object.
        /// </summary>
        internal IBaseManageEvents_SinkHelper()
        {
            // Starts at zero and nothing in this class changes it afterward; Finalize in
            // IBaseManageEvents_EventProvider passes it to Unadvise, so it must hold the Advise
            // result by then.
            m_dwCookie = 0;
            // These assignments repeat the default null of reference fields, so every callback is
            // dropped until its field is set.
            m_BasicFeatureDelegate = null;
            m_BaseAddConfigDelegate = null;
            m_BaseBootLoaderDelegate = null;
            m_BaseConfigDelegate = null;
            m_BaseEnabledMobileBaseDelegate = null;
            m_BaseGatewayAddressDelegate = null;
            m_BaseIPAddressDelegate = null;
            m_BaseMACAddressDelegate = null;
            m_BaseMatchCodeDelegate = null;
            m_BaseModelInfoDelegate = null;
            m_BaseModelInfoExDelegate = null;
            m_BaseMultichannelDelegate = null;
            m_BaseSoftDogDelegate = null;
            m_BaseSubnetMaskDelegate = null;
            m_CheckCodeFirstDelegate = null;
            m_ChannelAutoChangeDelegate = null;
            m_ChannelEvaluateDelegate = null;
            m_ChannelInterferenceDelegate = null;
            m_KeyIDHideDelegate = null;
            m_KeyLanguageDelegate = null;
            m_KeySharesShowDelegate = null;
            m_KeyVibrationDelegate = null;
            m_MatchStatusDelegate = null;
            m_MatchStatusExDelegate = null;
            m_RouterNameDelegate = null;
            m_RouterPwdDelegate = null;
        }
    }
}
