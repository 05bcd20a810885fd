/*
 * Connects COM connection-point events to .NET delegates. The event provider wraps a COM object
 * through IConnectionPointContainer and looks up the connection point only when a handler is added
 * and none is held. Each add creates a separate sink helper, calls Advise, and stores the returned
 * cookie and the handler on that helper. Each remove finds the first matching helper and calls
 * Unadvise with its cookie; when that was the last helper, it releases the connection point so
 * that a later add starts over. Add, remove and Dispose all lock on the provider instance. The
 * sign-in sink helper forwards each COM callback to its matching delegate field when one is set.
 */
namespace ReplyInteract
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    /// <summary>
    /// Every subscription gets its own sink helper that carries one delegate. A handler added twice
    /// therefore holds two sinks and two cookies, and each remove call drops only one of them.
    /// </summary>
    internal sealed class IBaseConnectionEvents_EventProvider : IBaseConnectionEvents_Event, IDisposable
    {
        /// <summary>
        /// Set in the constructor and read only by Init to find the connection point.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Holds the sink helpers in the order they were added. It is null before the first add and
        /// after the last removal or Dispose, which is why the remove methods and Dispose test it
        /// before use.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// The add methods test this field, not the list, to decide whether Init must run. Null
        /// means nothing is connected.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finds the connection point for the event interface and starts a fresh, empty helper
        /// list. If the lookup fails, the interop call throws out of the calling add method before
        /// anything is advised, and that method's finally still releases the lock.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pCP = null;
            // The 16 bytes go to Guid(byte[]), which reads the first three groups in little-endian
            // order, so their order here must not change.
            Guid uuid = new Guid(new byte[] { 
                0xef, 0xea, 0xed, 0xf2, 
                0x6d, 0x5e, 0xa4, 0x48, 
                0x97, 0xdf, 0xf2, 0xae, 
                160, 0x34, 5, 0x7e
             });
            m_ConnectionPointContainer.FindConnectionPoint(ref uuid, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscribes one BaseOnLine handler through a new, separately advised sink.
        /// </summary>
        public void add_BaseOnLine(IBaseConnectionEvents_BaseOnLineEventHandler value)
        {
            // Locking on the instance makes Init, the list and the connection point change
            // together when threads add and remove at the same time.
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseConnectionEvents_SinkHelper item = new IBaseConnectionEvents_SinkHelper();
                int pdwCookie = 0;
                // Unadvise accepts only the cookie returned here, so it is stored on the helper
                // before the helper enters the list. If Advise throws, the helper is never listed.
                m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                // Only this event's field is set. The helper's other delegate fields stay null, so
                // this sink ignores every other event.
                item.m_BaseOnLineDelegate = value;
                m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Looks for the first helper whose BaseOnLine delegate equals value. Helpers made for
        /// other events have null here and are skipped. If no helper matches or the list is null,
        /// nothing happens.
        /// </summary>
        public void remove_BaseOnLine(IBaseConnectionEvents_BaseOnLineEventHandler value)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    // The count is read before any removal. The loop breaks right after RemoveAt,
                    // so it never reads the shifted indices.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            IBaseConnectionEvents_SinkHelper helper = (IBaseConnectionEvents_SinkHelper) m_aEventSinkHelpers[index];
                            // Delegate equality compares target and method, so a new delegate
                            // built from the same object and method still matches the stored one.
                            if ((helper.m_BaseOnLineDelegate != null) && helper.m_BaseOnLineDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // The helper is removed from the list before Unadvise runs. If
                                // Unadvise throws, the helper is already gone from the list.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Count is the size before removal, so a value of 1 or less means
                                // the list is now empty. For example, with one helper, count is 1;
                                // after RemoveAt the list is empty, both fields become null, and
                                // the next add calls Init again.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_BaseOnLine, but the handler goes into the OutputData field.
        /// </summary>
        public void add_OutputData(IBaseConnectionEvents_OutputDataEventHandler value)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseConnectionEvents_SinkHelper item = new IBaseConnectionEvents_SinkHelper();
                int pdwCookie = 0;
                m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_OutputDataDelegate = value;
                m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search as remove_BaseOnLine, matching on the OutputData field. Helpers made for
        /// other events are skipped even if they hold an equal delegate elsewhere.
        /// </summary>
        public void remove_OutputData(IBaseConnectionEvents_OutputDataEventHandler value)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            IBaseConnectionEvents_SinkHelper helper = (IBaseConnectionEvents_SinkHelper) m_aEventSinkHelpers[index];
                            if ((helper.m_OutputDataDelegate != null) && helper.m_OutputDataDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // The last helper of any event releases the shared connection
                                // point.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_BaseOnLine, but the handler goes into the InputData field.
        /// </summary>
        public void add_InputData(IBaseConnectionEvents_InputDataEventHandler value)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseConnectionEvents_SinkHelper item = new IBaseConnectionEvents_SinkHelper();
                int pdwCookie = 0;
                m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_InputDataDelegate = value;
                m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search as remove_BaseOnLine, matching on the InputData field.
        /// </summary>
        public void remove_InputData(IBaseConnectionEvents_InputDataEventHandler value)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            IBaseConnectionEvents_SinkHelper helper = (IBaseConnectionEvents_SinkHelper) m_aEventSinkHelpers[index];
                            if ((helper.m_InputDataDelegate != null) && helper.m_InputDataDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_BaseOnLine, but the handler goes into the DebugDate field.
        /// </summary>
        public void add_DebugDate(IBaseConnectionEvents_DebugDateEventHandler value)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseConnectionEvents_SinkHelper item = new IBaseConnectionEvents_SinkHelper();
                int pdwCookie = 0;
                m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_DebugDateDelegate = value;
                m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search as remove_BaseOnLine, matching on the DebugDate field.
        /// </summary>
        public void remove_DebugDate(IBaseConnectionEvents_DebugDateEventHandler value)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            IBaseConnectionEvents_SinkHelper helper = (IBaseConnectionEvents_SinkHelper) m_aEventSinkHelpers[index];
                            if ((helper.m_DebugDateDelegate != null) && helper.m_DebugDateDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the object does not implement
        /// IConnectionPointContainer. Nothing is advised until the first add.
        /// </summary>
        public IBaseConnectionEvents_EventProvider(object RCWThis)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer) RCWThis;
        }

        /// <summary>
        /// Unadvises every sink in the list, then releases the connection point and clears both
        /// fields, as the remove methods do for the last sink.
        /// </summary>
        public void Dispose()
        {
            Monitor.Enter(this);
            try
            {
                // A null list means nothing is advised, so Dispose then changes nothing but still
                // suppresses finalization.
                if (m_aEventSinkHelpers != null)
                {
                    // Helpers for every event share one connection point, so each one is unadvised
                    // through it using its own cookie.
                    foreach (IBaseConnectionEvents_SinkHelper helper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// The object handed to a connection point for sign-in events. ClassInterfaceType.None exposes
    /// only the implemented interface to COM, and FHidden marks the type as hidden in the type
    /// library. Each callback calls its own delegate if that delegate is set and otherwise returns
    /// without doing anything.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ISignInEvents_SinkHelper : ISignInEvents
    {
        /// <summary>
        /// One field per event in the interface; a sink may set any subset of them. Arguments pass
        /// to each delegate unchanged and in the same order.
        /// </summary>
        public ISignInEvents_KeyStatusEventHandler m_KeyStatusDelegate;

        public ISignInEvents_KeyAuthorizeEventHandler m_KeyAuthorizeDelegate;

        public ISignInEvents_BackgroundSignInStatusEventHandler m_BackgroundSignInStatusDelegate;

        public ISignInEvents_KeyPressStatusEventHandler m_KeyPressStatusDelegate;

        public ISignInEvents_KeyLoginStatusEventHandler m_KeyLoginStatusDelegate;

        public ISignInEvents_DynamicIDEventHandler m_DynamicIDDelegate;

        public ISignInEvents_KeyLoginHardInfoEventHandler m_KeyLoginHardInfoDelegate;

        public ISignInEvents_KeyAuthorizeSNEventHandler m_KeyAuthorizeSNDelegate;

        public ISignInEvents_KeyLoginStatusSNEventHandler m_KeyLoginStatusSNDelegate;

        public ISignInEvents_KeyStatusSNEventHandler m_KeyStatusSNDelegate;

        public ISignInEvents_KeyLoginInfoSNEventHandler m_KeyLoginInfoSNDelegate;

        public ISignInEvents_KeyLoginHardInfoExEventHandler m_KeyLoginHardInfoExDelegate;

        public ISignInEvents_KeyStatusUID2EventHandler m_KeyStatusUID2Delegate;

        public ISignInEvents_BaseCmdStatusEventHandler m_BaseCmdStatusDelegate;

        /// <summary>
        /// Holds the cookie from Advise so the sink can later be unadvised. It stays 0 until set
        /// after Advise.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The null check lets a sink that was set up for a different event receive this callback
        /// harmlessly.
        /// </summary>
        public void KeyStatus(string strRetMsg, int nCurrByte, int nTotalByte, string strTag)
        {
            if (m_KeyStatusDelegate != null)
            {
                m_KeyStatusDelegate(strRetMsg, nCurrByte, nTotalByte, strTag);
            }
        }

        public void KeyAuthorize(string strRetMsg, int nCurrByte, int nTotalByte)
        {
            if (m_KeyAuthorizeDelegate != null)
            {
                m_KeyAuthorizeDelegate(strRetMsg, nCurrByte, nTotalByte);
            }
        }

        public void BackgroundSignInStatus(string strRetMsg, int nRetState)
        {
            if (m_BackgroundSignInStatusDelegate != null)
            {
                m_BackgroundSignInStatusDelegate(strRetMsg, nRetState);
            }
        }

        /// <summary>
        /// Passes the message, the count, the tag and the double value straight through, with no
        /// conversion.
        /// </summary>
        public void KeyPressStatus(string strRetMsg, int nCurrByte, string strTag, double dUID)
        {
            if (m_KeyPressStatusDelegate != null)
            {
                m_KeyPressStatusDelegate(strRetMsg, nCurrByte, strTag, dUID);
            }
        }

        public void KeyLoginStatus(string strRetMsg, int nCurrByte, int nTotalByte, string strTag)
        {
            if (m_KeyLoginStatusDelegate != null)
            {
                m_KeyLoginStatusDelegate(strRetMsg, nCurrByte, nTotalByte, strTag);
            }
        }

        public void DynamicID(string strRetMsg, int Status, string TipsInfo, int Time)
        {
            if (m_DynamicIDDelegate != null)
            {
                m_DynamicIDDelegate(strRetMsg, Status, TipsInfo, Time);
            }
        }

        /// <summary>
        /// All six arguments are forwarded in the order they arrive, with no checks on the counts.
        /// </summary>
        public void KeyLoginHardInfo(string strRetMsg, int nUseTimes, int nLeftTimes, int nSignInTimes, int nTimeCount, string strTag)
        {
            if (m_KeyLoginHardInfoDelegate != null)
            {
                m_KeyLoginHardInfoDelegate(strRetMsg, nUseTimes, nLeftTimes, nSignInTimes, nTimeCount, strTag);
            }
        }

        public void KeyAuthorizeSN(string strRetMsg, int nCurrByte, string pstrSN, int nCount)
        {
            if (m_KeyAuthorizeSNDelegate != null)
            {
                m_KeyAuthorizeSNDelegate(strRetMsg, nCurrByte, pstrSN, nCount);
            }
        }

        public void KeyLoginStatusSN(string strRetMsg, int nCurrByte, string pstrSN, int nCount, string strTag)
        {
            if (m_KeyLoginStatusSNDelegate != null)
            {
                m_KeyLoginStatusSNDelegate(strRetMsg, nCurrByte, pstrSN, nCount, strTag);
            }
        }

        public void KeyStatusSN(string strRetMsg, string pstrSN, int nCurrByte, string strTag, double dUID)
        {
            if (m_KeyStatusSNDelegate != null)
            {
                m_KeyStatusSNDelegate(strRetMsg, pstrSN, nCurrByte, strTag, dUID);
            }
        }

        /// <summary>
        /// Has the longest argument list of these callbacks; argument order must match the
        /// delegate's declaration exactly, since they are matched by position.
        /// </summary>
        public void KeyLoginInfoSN(string strRetMsg, string pstrSN, int nIndex, int nUseTimes, int nLeftTimes, int nSignInTimes, string strTag, double dUID)
        {
            if (m_KeyLoginInfoSNDelegate != null)
            {
                m_KeyLoginInfoSNDelegate(strRetMsg, pstrSN, nIndex, nUseTimes, nLeftTimes, nSignInTimes, strTag, dUID);
            }
        }

        public void KeyLoginHardInfoEx(string strRetMsg, int nUseTimes, int nLeftTimes, string strTag, string pstrSN, string strUID)
        {
            if (m_KeyLoginHardInfoExDelegate != null)
            {
                m_KeyLoginHardInfoExDelegate(strRetMsg, nUseTimes, nLeftTimes, strTag, pstrSN, strUID);
            }
        }

        /// <summary>
        /// Both double values and the index go to the handler unchanged.
        /// </summary>
        public void KeyStatusUID2(string strRetMsg, int nCurrByte, string strTag, double dUID, double dBoundingUID, int nIndex, string pstrSN)
        {
            if (m_KeyStatusUID2Delegate != null)
            {
                m_KeyStatusUID2Delegate(strRetMsg, nCurrByte, strTag, dUID, dBoundingUID, nIndex, pstrSN);
            }
        }

        /// <summary>
        /// Has the same shape as KeyAuthorize but uses its own delegate field, so handlers for the
        /// two events stay separate.
        /// </summary>
        public void BaseCmdStatus(string strRetMsg, int nCurrByte, int nTotalByte)
        {
            if (m_BaseCmdStatusDelegate != null)
            {
                m_BaseCmdStatusDelegate(strRetMsg, nCurrByte, nTotalByte);
            }
        }

        /// <summary>
        /// Being internal, only code in this assembly can create sinks. The explicit zero and null
        /// assignments equal the field defaults, so every delegate starts unset.
        /// </summary>
        internal ISignInEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_KeyStatusDelegate = null;
            m_KeyAuthorizeDelegate = null;
            m_BackgroundSignInStatusDelegate = null;
            m_KeyPressStatusDelegate = null;
            m_KeyLoginStatusDelegate = null;
            m_DynamicIDDelegate = null;
            m_KeyLoginHardInfoDelegate = null;
            m_KeyAuthorizeSNDelegate = null;
            m_KeyLoginStatusSNDelegate = null;
            m_KeyStatusSNDelegate = null;
            m_KeyLoginInfoSNDelegate = null;
            m_KeyLoginHardInfoExDelegate = null;
            m_KeyStatusUID2Delegate = null;
            m_BaseCmdStatusDelegate = null;
        }
    }
}
