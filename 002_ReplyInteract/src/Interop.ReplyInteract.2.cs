/*
 * Connects .NET delegates to events raised by a COM object, using the standard COM connection
 * point interfaces. The constructor keeps the object's IConnectionPointContainer, and the first
 * add_ call uses Init to find one connection point and create the helper list. Every add_ call
 * wraps its handler in a new IBaseManageEvents_SinkHelper, registers it with Advise and records
 * the returned cookie. Every remove_ call finds the matching helper, drops it and calls Unadvise
 * with that cookie. When the last helper goes, the connection point is released and both fields
 * return to null, so a later add_ starts over through Init. All add_ and remove_ calls run under a
 * Monitor lock on the provider instance, which guards the shared list and connection point.
 */
namespace ReplyInteract
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;
    
    internal sealed partial class IBaseManageEvents_EventProvider : IBaseManageEvents_Event, IDisposable
    {
        /// <summary>
        /// Finds the one connection point that every subscription shares and starts a new helper
        /// list. The 16 bytes form the Guid of the event interface, which is passed by reference to
        /// FindConnectionPoint; the container returns the matching connection point through the out
        /// parameter. The add_ methods call this under their lock whenever m_ConnectionPoint is
        /// null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP = null;
            Guid pm_riid = new Guid(new byte[] { 39, 0xbd, 0x83, 0xa2, 0x16, 0xf2, 0xb0, 0x45, 0xb7, 0xf7, 0xfb, 0x5d, 0x43, 0xc7, 0xb3, 140 });
            // If the container cannot supply a connection point for this identifier, the failure
            // comes back as an exception before either field is assigned, so both stay as they
            // were.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref pm_riid, out ppCP);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) ppCP;
            // The new list replaces the previous value, which here is either null or empty,
            // because Init only runs while m_ConnectionPoint is null and removal nulls both fields
            // together.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Registers a BasicFeature handler by giving it its own sink object and its own Advise
        /// connection. As a result, every handler added through any add_ method costs one
        /// connection on the COM side and one entry in m_aEventSinkHelpers.
        /// </summary>
        public void add_BasicFeature(IBaseManageEvents_BasicFeatureEventHandler handler)
        {
            // The lock is taken before the try, so the finally only exits a lock that was really
            // entered. Holding it keeps two threads from both seeing a null connection point and
            // running Init twice.
            Monitor.Enter(this);
            try
            {
                // A null connection point means either no handler was ever added or the last one
                // was removed. In both cases Init rebuilds the connection point and an empty list
                // before anything is advised.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Each helper carries one delegate, so handlers are never combined into one sink.
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                // If Advise throws, the helper is never stored and the exception leaves the
                // method, while the finally still releases the lock.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                // The cookie is the only handle Unadvise accepts later, so it is stored on the
                // helper before the helper is added to the list.
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                // Only the BasicFeature field is set here; remove_BasicFeature tests that same
                // field to find this helper again.
                helper.m_BasicFeatureDelegate = handler;
                // The list entry is what the remove_ methods search, and its count is what they
                // use to decide when the connection point is released.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribing the same BaseAddConfig handler twice is not refused. The second call advises
        /// a second helper with its own cookie, so the handler is attached twice and needs two
        /// remove_BaseAddConfig calls to detach completely.
        /// </summary>
        public void add_BaseAddConfig(IBaseManageEvents_BaseAddConfigEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_BaseAddConfigDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Handlers for different events share one connection point and one list. For example,
        /// after add_BaseAddConfig and then add_BaseBootLoader, the list holds two helpers with two
        /// cookies. Init ran only for the first of those calls, because m_ConnectionPoint was
        /// already set by the time of the second.
        /// </summary>
        public void add_BaseBootLoader(IBaseManageEvents_BaseBootLoaderEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_BaseBootLoaderDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The zero assigned to cookie is overwritten by Advise through its out parameter, so
        /// m_dwCookie holds the value Advise returned rather than this initializer.
        /// </summary>
        public void add_BaseConfig(IBaseManageEvents_BaseConfigEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_BaseConfigDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// sinkHelper and helper name the same object, and the second reference makes no copy. The
        /// cookie set through sinkHelper and the BaseEnabledMobileBase delegate set through helper
        /// therefore end up on the single helper placed in the list.
        /// </summary>
        public void add_BaseEnabledMobileBase(IBaseManageEvents_BaseEnabledMobileBaseEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_BaseEnabledMobileBaseDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Each add_ call touches m_ConnectionPoint and m_aEventSinkHelpers only inside the lock. A
        /// concurrent remove_ of the last handler therefore cannot null either field between the
        /// Init check and the Advise call in this method.
        /// </summary>
        public void add_BaseGatewayAddress(IBaseManageEvents_BaseGatewayAddressEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_BaseGatewayAddressDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// After a complete teardown, for example one BaseIPAddress handler added and then removed,
        /// both shared fields are null. Calling this again runs Init, which asks the container for
        /// the connection point anew and starts a fresh list, and the new helper receives a fresh
        /// cookie.
        /// </summary>
        public void add_BaseIPAddress(IBaseManageEvents_BaseIPAddressEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_BaseIPAddressDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Advise receives the helper object itself, not the handler, so the COM object is
        /// connected to the helper. The handler is stored only in that helper's BaseMACAddress
        /// delegate field.
        /// </summary>
        public void add_BaseMACAddress(IBaseManageEvents_BaseMACAddressEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_BaseMACAddressDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registration order is the order of the list. A BaseMatchCode helper added after three
        /// other helpers sits at index 3, and the remove_ methods scan from index 0 upward.
        /// </summary>
        public void add_BaseMatchCode(IBaseManageEvents_BaseMatchCodeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_BaseMatchCodeDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The lock is on the provider instance itself, so add_BaseModelInfo waits for any add_ or
        /// remove_ running on the same provider, whatever event it handles. Separate provider
        /// instances do not block each other.
        /// </summary>
        public void add_BaseModelInfo(IBaseManageEvents_BaseModelInfoEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_BaseModelInfoDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// BaseModelInfo and BaseModelInfoEx have separate delegate fields on the helper. Adding
        /// one handler to both events yields two helpers, and removing it from BaseModelInfo leaves
        /// the BaseModelInfoEx subscription in place.
        /// </summary>
        public void add_BaseModelInfoEx(IBaseManageEvents_BaseModelInfoExEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_BaseModelInfoExDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Each successful call grows the list by exactly one entry, paired with the one Advise
        /// connection made for it. Nothing in the add_ path removes or reorders existing entries.
        /// </summary>
        public void add_BaseMultichannel(IBaseManageEvents_BaseMultichannelEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_BaseMultichannelDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// If Init itself throws, for example because the container has no connection point for the
        /// identifier, no helper is created and m_ConnectionPoint stays null. The next add_ call
        /// then tries Init again.
        /// </summary>
        public void add_BaseSoftDog(IBaseManageEvents_BaseSoftDogEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_BaseSoftDogDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Worked sequence for one call when nothing is subscribed: the lock is taken, Init finds
        /// the connection point and makes an empty list, and Advise returns a cookie. The helper
        /// then stores the cookie and the BaseSubnetMask delegate, and the list count goes from 0
        /// to 1.
        /// </summary>
        public void add_BaseSubnetMask(IBaseManageEvents_BaseSubnetMaskEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_BaseSubnetMaskDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The cookie is not returned to the caller. Callers detach by passing an equal delegate to
        /// remove_CheckCodeFirst, which finds the helper by delegate equality and reads the cookie
        /// from it.
        /// </summary>
        public void add_CheckCodeFirst(IBaseManageEvents_CheckCodeFirstEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_CheckCodeFirstDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Advise is made before the delegate is stored on the helper, and both happen before the
        /// helper enters the list. The list therefore never holds a helper added by these methods
        /// without a cookie from Advise.
        /// </summary>
        public void add_ChannelAutoChange(IBaseManageEvents_ChannelAutoChangeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_ChannelAutoChangeDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The lock is held during Advise, so this COM call runs while other add_ and remove_ calls
        /// on this provider wait. A slow Advise delays them as well.
        /// </summary>
        public void add_ChannelEvaluate(IBaseManageEvents_ChannelEvaluateEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_ChannelEvaluateDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Each Advise made here is paired with one list entry, and that entry has one event field
        /// set by its add_ method, in this case the ChannelInterference one. The remove_ methods
        /// rely on this pairing when they Unadvise a single cookie for a single matched delegate.
        /// </summary>
        public void add_ChannelInterference(IBaseManageEvents_ChannelInterferenceEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_ChannelInterferenceDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The new helper is referenced from the list and from the COM side through Advise. It
        /// stays reachable from the list until remove_KeyIDHide drops it or the last removal nulls
        /// the whole list.
        /// </summary>
        public void add_KeyIDHide(IBaseManageEvents_KeyIDHideEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_KeyIDHideDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// m_ConnectionPoint is used directly after the null check. Within the lock no other call
        /// can change it, so Advise sees either the existing connection point or the one Init has
        /// just stored.
        /// </summary>
        public void add_KeyLanguage(IBaseManageEvents_KeyLanguageEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_KeyLanguageDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// For three KeySharesShow subscriptions made in a row from an empty state, Init runs once
        /// and Advise runs three times, returning three cookies. The list ends with three helpers,
        /// each holding one of those cookies.
        /// </summary>
        public void add_KeySharesShow(IBaseManageEvents_KeySharesShowEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_KeySharesShowDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The handler delegate is kept exactly as passed. If it is a multicast delegate, the
        /// combined delegate is stored as one unit, and only an equal combined delegate will match
        /// it in remove_KeyVibration.
        /// </summary>
        public void add_KeyVibration(IBaseManageEvents_KeyVibrationEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_KeyVibrationDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The try block covers everything after Monitor.Enter. Any exception from Init, the helper
        /// constructor, Advise or the list Add therefore still releases the lock before it
        /// propagates.
        /// </summary>
        public void add_MatchStatus(IBaseManageEvents_MatchStatusEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_MatchStatusDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// MatchStatusEx gets its own helper and cookie even when a MatchStatus handler is already
        /// attached. The two subscriptions share only the connection point and the list.
        /// </summary>
        public void add_MatchStatusEx(IBaseManageEvents_MatchStatusExEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_MatchStatusExDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// When this is the first subscription since the provider was built, the container passed
        /// to the constructor is used here for the first time, through Init. The constructor only
        /// casts and stores it.
        /// </summary>
        public void add_RouterName(IBaseManageEvents_RouterNameEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_RouterNameDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Works like the other add_ methods, for RouterPwd handlers. Any event added to this
        /// provider needs an add_ method that sets its own helper field and a remove_ method that
        /// tests that same field; otherwise its handlers could not be detached by delegate.
        /// </summary>
        public void add_RouterPwd(IBaseManageEvents_RouterPwdEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IBaseManageEvents_SinkHelper sinkHelper = new IBaseManageEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                IBaseManageEvents_SinkHelper helper = sinkHelper;
                helper.m_RouterPwdDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Keeps the event source's connection point container for later use by Init. The cast
        /// requires pointContainer to implement IConnectionPointContainer, and an object that does
        /// not throws InvalidCastException here rather than at the first subscription. No
        /// connection point is looked up and nothing is advised until the first add_ call.
        /// </summary>
        public IBaseManageEvents_EventProvider(object pointContainer)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pointContainer;
        }

        /// <summary>
        /// Runs this object's Finalize method directly, then calls GC.SuppressFinalize so that the
        /// garbage collector will not run the finalizer again for this instance.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Detaches the first BasicFeature helper whose delegate equals handler and cancels its
        /// Advise connection with the stored cookie. If that helper was the last one for any event,
        /// it also releases the connection point.
        /// </summary>
        public void remove_BasicFeature(IBaseManageEvents_BasicFeatureEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // A null list means nothing is subscribed, either before the first add_ or after
                // the last removal. In that case the call returns without touching the COM object.
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is read before the loop and never refreshed. The break right after
                    // RemoveAt keeps the loop from using that old bound on the shortened list.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // A helper whose BasicFeature field is null cannot match, whatever handler
                        // is passed. Delegate.Equals compares target and method, so a newly built
                        // delegate for the same method on the same object still finds the helper.
                        if ((current.m_BasicFeatureDelegate != null) && (((Delegate) current.m_BasicFeatureDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise ends only the connection identified by this helper's
                            // cookie, so helpers for other handlers stay advised.
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            // count is the size before removal, so count <= 1 means the list is
                            // now empty. With two helpers registered, count is 2 and the
                            // connection point stays; with one, count is 1 and the block below
                            // runs.
                            if (count <= 1)
                            {
                                // Releasing the runtime callable wrapper and nulling both fields
                                // restores the state the constructor left, so the next add_ call
                                // runs Init again. m_ConnectionPointContainer is kept for that.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Only one helper is removed per call. If the same handler was added
                            // twice, a second remove_BasicFeature is needed for the other helper.
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Passing a handler that was never added, or null, finds no match, because Delegate.Equals
        /// fails for every entry. The loop ends and nothing changes, and no exception is thrown.
        /// </summary>
        public void remove_BaseAddConfig(IBaseManageEvents_BaseAddConfigEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_BaseAddConfigDelegate != null) && (((Delegate) current.m_BaseAddConfigDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Worked case: a BaseAddConfig helper sits at index 0 and a BaseBootLoader helper at index
        /// 1. If index 0 holds no BaseBootLoader delegate it is skipped; index 1 matches, is
        /// removed and unadvised. Since count was 2, the connection point and the BaseAddConfig
        /// helper remain.
        /// </summary>
        public void remove_BaseBootLoader(IBaseManageEvents_BaseBootLoaderEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_BaseBootLoaderDelegate != null) && (((Delegate) current.m_BaseBootLoaderDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The lock is the same one the add_ methods take. A removal therefore cannot run between
        /// another thread's Init and its Advise, and two calls never change the list at once.
        /// </summary>
        public void remove_BaseConfig(IBaseManageEvents_BaseConfigEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_BaseConfigDelegate != null) && (((Delegate) current.m_BaseConfigDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The search is linear from index 0. With n helpers registered, a call does at most n
        /// equality checks and stops at the first match.
        /// </summary>
        public void remove_BaseEnabledMobileBase(IBaseManageEvents_BaseEnabledMobileBaseEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_BaseEnabledMobileBaseDelegate != null) && (((Delegate) current.m_BaseEnabledMobileBaseDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Teardown happens in whichever remove_ method drops the final helper, whatever event that
        /// helper belongs to. Removing the only BaseGatewayAddress handler releases the connection
        /// point only when no helper for any other event remains.
        /// </summary>
        public void remove_BaseGatewayAddress(IBaseManageEvents_BaseGatewayAddressEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_BaseGatewayAddressDelegate != null) && (((Delegate) current.m_BaseGatewayAddressDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Worked case for duplicates: adding handler h twice gives helpers at indexes 0 and 1,
        /// with count 2. The first call removes index 0 and keeps the connection point. The second
        /// call sees count 1, removes the remaining helper and releases the connection point.
        /// </summary>
        public void remove_BaseIPAddress(IBaseManageEvents_BaseIPAddressEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_BaseIPAddressDelegate != null) && (((Delegate) current.m_BaseIPAddressDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Cookies are never searched or compared. The helper is found by its delegate, and its
        /// cookie is used only as the argument to Unadvise.
        /// </summary>
        public void remove_BaseMACAddress(IBaseManageEvents_BaseMACAddressEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_BaseMACAddressDelegate != null) && (((Delegate) current.m_BaseMACAddressDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// After a teardown the list is null rather than empty, which is why every remove_ method
        /// tests the list for null before reading Count.
        /// </summary>
        public void remove_BaseMatchCode(IBaseManageEvents_BaseMatchCodeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_BaseMatchCodeDelegate != null) && (((Delegate) current.m_BaseMatchCodeDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only the BaseModelInfo field is tested. A handler attached through add_BaseModelInfoEx
        /// is never detached here, even when it is the same delegate.
        /// </summary>
        public void remove_BaseModelInfo(IBaseManageEvents_BaseModelInfoEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_BaseModelInfoDelegate != null) && (((Delegate) current.m_BaseModelInfoDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Each entry is cast back to IBaseManageEvents_SinkHelper, the type every add_ method
        /// stores. ArrayList keeps entries as object, so the cast is needed to reach the delegate
        /// and cookie fields.
        /// </summary>
        public void remove_BaseModelInfoEx(IBaseManageEvents_BaseModelInfoExEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_BaseModelInfoExDelegate != null) && (((Delegate) current.m_BaseModelInfoExDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Nothing is returned to say whether a handler was found. From outside, a BaseMultichannel
        /// handler that was missing and one that was removed look the same.
        /// </summary>
        public void remove_BaseMultichannel(IBaseManageEvents_BaseMultichannelEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_BaseMultichannelDelegate != null) && (((Delegate) current.m_BaseMultichannelDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Marshal.ReleaseComObject is reached only when the removed helper was the sole entry.
        /// Connections still advised for other helpers are therefore never cut off by releasing the
        /// wrapper they depend on.
        /// </summary>
        public void remove_BaseSoftDog(IBaseManageEvents_BaseSoftDogEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_BaseSoftDogDelegate != null) && (((Delegate) current.m_BaseSoftDogDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Worked case: three helpers, for BaseSubnetMask, BaseIPAddress and BaseGatewayAddress in
        /// that order. Removing the BaseSubnetMask handler reads count 3, removes index 0 and
        /// unadvises its cookie. It skips teardown because 3 &gt; 1, leaving two helpers now at
        /// indexes 0 and 1.
        /// </summary>
        public void remove_BaseSubnetMask(IBaseManageEvents_BaseSubnetMaskEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_BaseSubnetMaskDelegate != null) && (((Delegate) current.m_BaseSubnetMaskDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Delegate equality, not reference identity, decides the match. A handler built again from
        /// the same instance method on the same object equals the one passed to add_CheckCodeFirst,
        /// while a delegate to a different method does not.
        /// </summary>
        public void remove_CheckCodeFirst(IBaseManageEvents_CheckCodeFirstEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_CheckCodeFirstDelegate != null) && (((Delegate) current.m_CheckCodeFirstDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The finally releases the lock on every path: the early exit when the list is null, a run
        /// with no match, a normal removal, and an exception from Unadvise or ReleaseComObject.
        /// </summary>
        public void remove_ChannelAutoChange(IBaseManageEvents_ChannelAutoChangeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_ChannelAutoChangeDelegate != null) && (((Delegate) current.m_ChannelAutoChangeDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Once the last helper is gone, m_ConnectionPoint is null as well. Any remove_ call after
        /// that stops at the list null check and never reaches the released connection point.
        /// </summary>
        public void remove_ChannelEvaluate(IBaseManageEvents_ChannelEvaluateEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_ChannelEvaluateDelegate != null) && (((Delegate) current.m_ChannelEvaluateDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unadvise receives the cookie that Advise returned when this helper was added. The
        /// connection point uses that number alone to pick which sink to disconnect, so the stored
        /// value has to stay as Advise gave it.
        /// </summary>
        public void remove_ChannelInterference(IBaseManageEvents_ChannelInterferenceEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_ChannelInterferenceDelegate != null) && (((Delegate) current.m_ChannelInterferenceDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// RemoveAt(i) shifts each later helper down one index. This changes nothing else here,
        /// since cookies, not list positions, identify connections.
        /// </summary>
        public void remove_KeyIDHide(IBaseManageEvents_KeyIDHideEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_KeyIDHideDelegate != null) && (((Delegate) current.m_KeyIDHideDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// A provider whose handlers were all removed keeps its m_ConnectionPointContainer.
        /// KeyLanguage or any other event can therefore be subscribed again without building a new
        /// provider.
        /// </summary>
        public void remove_KeyLanguage(IBaseManageEvents_KeyLanguageEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_KeyLanguageDelegate != null) && (((Delegate) current.m_KeyLanguageDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Worked case: KeySharesShow handlers a, b and c, added in that order, sit at indexes 0, 1
        /// and 2. Removing b reads count 3, skips a because it is not equal, and removes index 1.
        /// This leaves a and c at indexes 0 and 1, with the connection point kept.
        /// </summary>
        public void remove_KeySharesShow(IBaseManageEvents_KeySharesShowEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_KeySharesShowDelegate != null) && (((Delegate) current.m_KeySharesShowDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// For a multicast handler, the match needs a delegate whose invocation list equals the
        /// stored one. Passing only one part of a combined delegate finds nothing.
        /// </summary>
        public void remove_KeyVibration(IBaseManageEvents_KeyVibrationEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_KeyVibrationDelegate != null) && (((Delegate) current.m_KeyVibrationDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The matched helper is only dropped from the list and unadvised; its fields are left as
        /// they were.
        /// </summary>
        public void remove_MatchStatus(IBaseManageEvents_MatchStatusEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_MatchStatusDelegate != null) && (((Delegate) current.m_MatchStatusDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removing a MatchStatusEx handler never touches MatchStatus helpers, because the test
        /// reads only the MatchStatusEx field. Each event keeps its own set of helpers within the
        /// shared list.
        /// </summary>
        public void remove_MatchStatusEx(IBaseManageEvents_MatchStatusExEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_MatchStatusExDelegate != null) && (((Delegate) current.m_MatchStatusExDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// On the release path, m_ConnectionPoint is set to null right after ReleaseComObject, so
        /// no later Advise or Unadvise goes through the released wrapper. The add_ methods see the
        /// null and run Init first.
        /// </summary>
        public void remove_RouterName(IBaseManageEvents_RouterNameEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_RouterNameDelegate != null) && (((Delegate) current.m_RouterNameDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Sequence for the sole RouterPwd handler when nothing else is subscribed: count is 1,
        /// index 0 matches and the list becomes empty. Unadvise then ends the connection,
        /// ReleaseComObject frees the wrapper, and both shared fields become null.
        /// </summary>
        public void remove_RouterPwd(IBaseManageEvents_RouterPwdEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IBaseManageEvents_SinkHelper current = (IBaseManageEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((current.m_RouterPwdDelegate != null) && (((Delegate) current.m_RouterPwdDelegate).Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(current.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Set once by the constructor and kept for the provider's lifetime. Init asks it for the
        /// connection point whenever subscriptions start again from nothing.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Holds one IBaseManageEvents_SinkHelper per registered handler, across all events, in
        /// registration order. It is null before the first add_ call and after the last removal,
        /// which the remove_ methods test.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// The connection point every helper is advised on. A null value here makes the add_
        /// methods run Init, and it is released and nulled together with the list when the last
        /// helper goes.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    }
}
