/*
 * Lets managed code subscribe to the fourteen sign-in events of a COM object by turning each +=
 * and -= into connection-point calls. The constructor only stores the object as an
 * IConnectionPointContainer. The first add then runs Init, which looks up one connection point and
 * creates the list of sinks. Every add advises a new ISignInEvents_SinkHelper that holds that one
 * delegate and its cookie. Every remove unadvises the first sink, if any, whose delegate for the
 * same event equals the handler. All accessors lock on the instance and share the one connection
 * point and list, and both are released and reset when the last sink of any kind is removed.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace ReplyInteract
{
	internal sealed partial class ISignInEvents_EventProvider : ISignInEvents_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor; Init asks it for the connection point each time
		/// m_ConnectionPoint is null.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Holds one sink per successful add, in add order, with sinks for all events mixed
		/// together; it is null before the first add and again after the last remove.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null until the first add and again after the last sink is removed; the add accessors
		/// test it to decide whether Init must run.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Must run under the instance lock with m_ConnectionPointContainer already set; it
		/// replaces the sink list with a new empty one, so it is only called while
		/// m_ConnectionPoint is null.
		/// </summary>
		private void Init()
		{
			IConnectionPoint ppCP = null;
			// Fixed interface id passed by ref to FindConnectionPoint, which matches it against
			// the container's connection points.
			Guid riid = new Guid(new byte[]
			{
				119,
				49,
				217,
				215,
				161,
				62,
				27,
				78,
				140,
				114,
				177,
				35,
				122,
				32,
				199,
				16
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
			this.m_ConnectionPoint = (IConnectionPoint)ppCP;
			// Created only after the lookup succeeds, so a failed lookup leaves the list as it
			// was.
			this.m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Each add gets its own sink and cookie, so one handler added twice is advised twice and
		/// needs two removes.
		/// </summary>
		public event ISignInEvents_KeyStatusEventHandler KeyStatus
		{
			add
			{
				// Locks on the provider itself, so all fourteen add and remove accessors run one
				// at a time against the shared fields.
				Monitor.Enter(this);
				try
				{
					// True on the first add, and again after the last remove has released the
					// connection point.
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					// A fresh sink for each subscription, with only its KeyStatus delegate set
					// here.
					ISignInEvents_SinkHelper isignInEvents_SinkHelper = new ISignInEvents_SinkHelper();
					int dwCookie = 0;
					// If Advise throws, the sink never enters the list and the finally block still
					// releases the lock.
					this.m_ConnectionPoint.Advise(isignInEvents_SinkHelper, out dwCookie);
					isignInEvents_SinkHelper.m_dwCookie = dwCookie;
					// The delegate is stored after Advise returns, so until this line the new sink
					// holds no KeyStatus handler; a null value is stored too and still gets its
					// own cookie.
					isignInEvents_SinkHelper.m_KeyStatusDelegate = value;
					// The list keeps the sink, and with it the cookie, for the remove accessor,
					// which needs the cookie to call Unadvise.
					this.m_aEventSinkHelpers.Add(isignInEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			// Removes at most one subscription: the first sink, in add order, whose KeyStatus
			// delegate equals value.
			remove
			{
				Monitor.Enter(this);
				try
				{
					// The list is null before any add and after the last remove; in both cases
					// removing does nothing.
					if (this.m_aEventSinkHelpers != null)
					{
						// Count is read once before the loop; it also decides below whether this
						// removal empties the list.
						int count = this.m_aEventSinkHelpers.Count;
						int i = 0;
						if (0 < count)
						{
							while (i < count)
							{
								ISignInEvents_SinkHelper isignInEvents_SinkHelper = (ISignInEvents_SinkHelper)this.m_aEventSinkHelpers[i];
								// Delegate.Equals compares target and method, so a separately
								// created delegate for the same method on the same object still
								// matches; a stored null never matches, and neither do sinks that
								// hold other events' delegates.
								if (isignInEvents_SinkHelper.m_KeyStatusDelegate != null && isignInEvents_SinkHelper.m_KeyStatusDelegate.Equals(value))
								{
									// Removing at index i shifts every later sink down by one.
									this.m_aEventSinkHelpers.RemoveAt(i);
									this.m_ConnectionPoint.Unadvise(isignInEvents_SinkHelper.m_dwCookie);
									// count is the size before RemoveAt, so a value of 1 means the
									// list is now empty. Example: with sinks [KeyStatus A,
									// DynamicID B], removing A sees count 2 and keeps the
									// connection point; removing B afterwards sees count 1 and
									// releases it.
									if (count <= 1)
									{
										// Releases the runtime callable wrapper's reference to the
										// connection point; nulling both fields makes the next add
										// run Init and build a fresh list.
										Marshal.ReleaseComObject(this.m_ConnectionPoint);
										this.m_ConnectionPoint = null;
										this.m_aEventSinkHelpers = null;
									}
									// Needed because the loop bound is the old count: after
									// RemoveAt, continuing could read past the end of the list.
									break;
								}
								i++;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Same subscription steps as KeyStatus, using the sink's KeyAuthorize delegate field.
		/// </summary>
		public event ISignInEvents_KeyAuthorizeEventHandler KeyAuthorize
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					ISignInEvents_SinkHelper isignInEvents_SinkHelper = new ISignInEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(isignInEvents_SinkHelper, out dwCookie);
					isignInEvents_SinkHelper.m_dwCookie = dwCookie;
					// Only this field is set, so this sink carries no handler for any other event.
					isignInEvents_SinkHelper.m_KeyAuthorizeDelegate = value;
					this.m_aEventSinkHelpers.Add(isignInEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					// Sinks from every event share this list, so a KeyAuthorize removal can be the
					// one that empties it and releases the connection point.
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						int i = 0;
						if (0 < count)
						{
							while (i < count)
							{
								ISignInEvents_SinkHelper isignInEvents_SinkHelper = (ISignInEvents_SinkHelper)this.m_aEventSinkHelpers[i];
								// Sinks added for other events have a null KeyAuthorize field and
								// are skipped here.
								if (isignInEvents_SinkHelper.m_KeyAuthorizeDelegate != null && isignInEvents_SinkHelper.m_KeyAuthorizeDelegate.Equals(value))
								{
									this.m_aEventSinkHelpers.RemoveAt(i);
									this.m_ConnectionPoint.Unadvise(isignInEvents_SinkHelper.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(this.m_ConnectionPoint);
										this.m_ConnectionPoint = null;
										this.m_aEventSinkHelpers = null;
									}
									break;
								}
								i++;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// BackgroundSignInStatus uses the same lock, lazy Init, advise-then-store order and
		/// first-match removal.
		/// </summary>
		public event ISignInEvents_BackgroundSignInStatusEventHandler BackgroundSignInStatus
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					ISignInEvents_SinkHelper isignInEvents_SinkHelper = new ISignInEvents_SinkHelper();
					int dwCookie = 0;
					// The cookie written into the sink is the only record of this advise; the
					// remove accessor can only Unadvise sinks it finds in the list.
					this.m_ConnectionPoint.Advise(isignInEvents_SinkHelper, out dwCookie);
					isignInEvents_SinkHelper.m_dwCookie = dwCookie;
					isignInEvents_SinkHelper.m_BackgroundSignInStatusDelegate = value;
					this.m_aEventSinkHelpers.Add(isignInEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						int i = 0;
						if (0 < count)
						{
							while (i < count)
							{
								ISignInEvents_SinkHelper isignInEvents_SinkHelper = (ISignInEvents_SinkHelper)this.m_aEventSinkHelpers[i];
								// A handler that was never added, or was already removed, reaches
								// the end of the loop with no change.
								if (isignInEvents_SinkHelper.m_BackgroundSignInStatusDelegate != null && isignInEvents_SinkHelper.m_BackgroundSignInStatusDelegate.Equals(value))
								{
									this.m_aEventSinkHelpers.RemoveAt(i);
									this.m_ConnectionPoint.Unadvise(isignInEvents_SinkHelper.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(this.m_ConnectionPoint);
										this.m_ConnectionPoint = null;
										this.m_aEventSinkHelpers = null;
									}
									break;
								}
								i++;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// KeyPressStatus follows the same add and remove steps, on the sink's KeyPressStatus
		/// field.
		/// </summary>
		public event ISignInEvents_KeyPressStatusEventHandler KeyPressStatus
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					ISignInEvents_SinkHelper isignInEvents_SinkHelper = new ISignInEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(isignInEvents_SinkHelper, out dwCookie);
					isignInEvents_SinkHelper.m_dwCookie = dwCookie;
					isignInEvents_SinkHelper.m_KeyPressStatusDelegate = value;
					this.m_aEventSinkHelpers.Add(isignInEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						int i = 0;
						if (0 < count)
						{
							while (i < count)
							{
								ISignInEvents_SinkHelper isignInEvents_SinkHelper = (ISignInEvents_SinkHelper)this.m_aEventSinkHelpers[i];
								// Matching looks only at the KeyPressStatus field, so the same
								// handler added to another event is not removed by this accessor.
								if (isignInEvents_SinkHelper.m_KeyPressStatusDelegate != null && isignInEvents_SinkHelper.m_KeyPressStatusDelegate.Equals(value))
								{
									this.m_aEventSinkHelpers.RemoveAt(i);
									this.m_ConnectionPoint.Unadvise(isignInEvents_SinkHelper.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(this.m_ConnectionPoint);
										this.m_ConnectionPoint = null;
										this.m_aEventSinkHelpers = null;
									}
									break;
								}
								i++;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// KeyLoginStatus: one sink per add, matched and unadvised by its KeyLoginStatus delegate.
		/// </summary>
		public event ISignInEvents_KeyLoginStatusEventHandler KeyLoginStatus
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					ISignInEvents_SinkHelper isignInEvents_SinkHelper = new ISignInEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(isignInEvents_SinkHelper, out dwCookie);
					isignInEvents_SinkHelper.m_dwCookie = dwCookie;
					isignInEvents_SinkHelper.m_KeyLoginStatusDelegate = value;
					this.m_aEventSinkHelpers.Add(isignInEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						int i = 0;
						if (0 < count)
						{
							while (i < count)
							{
								ISignInEvents_SinkHelper isignInEvents_SinkHelper = (ISignInEvents_SinkHelper)this.m_aEventSinkHelpers[i];
								// Example: handler H added twice gives two sinks; the first remove
								// takes the earlier one at the lower index, and the second remove
								// takes the other.
								if (isignInEvents_SinkHelper.m_KeyLoginStatusDelegate != null && isignInEvents_SinkHelper.m_KeyLoginStatusDelegate.Equals(value))
								{
									this.m_aEventSinkHelpers.RemoveAt(i);
									this.m_ConnectionPoint.Unadvise(isignInEvents_SinkHelper.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(this.m_ConnectionPoint);
										this.m_ConnectionPoint = null;
										this.m_aEventSinkHelpers = null;
									}
									break;
								}
								i++;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// DynamicID subscribes through the same shared connection point as every other event here.
		/// </summary>
		public event ISignInEvents_DynamicIDEventHandler DynamicID
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					ISignInEvents_SinkHelper isignInEvents_SinkHelper = new ISignInEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(isignInEvents_SinkHelper, out dwCookie);
					isignInEvents_SinkHelper.m_dwCookie = dwCookie;
					// Whatever DynamicID handler the caller passes is stored as is; this provider
					// never combines handlers into one delegate.
					isignInEvents_SinkHelper.m_DynamicIDDelegate = value;
					this.m_aEventSinkHelpers.Add(isignInEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						int i = 0;
						if (0 < count)
						{
							while (i < count)
							{
								ISignInEvents_SinkHelper isignInEvents_SinkHelper = (ISignInEvents_SinkHelper)this.m_aEventSinkHelpers[i];
								// i advances only on a miss; a hit ends the loop at once through
								// break.
								if (isignInEvents_SinkHelper.m_DynamicIDDelegate != null && isignInEvents_SinkHelper.m_DynamicIDDelegate.Equals(value))
								{
									this.m_aEventSinkHelpers.RemoveAt(i);
									this.m_ConnectionPoint.Unadvise(isignInEvents_SinkHelper.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(this.m_ConnectionPoint);
										this.m_ConnectionPoint = null;
										this.m_aEventSinkHelpers = null;
									}
									break;
								}
								i++;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// KeyLoginHardInfo follows the same pattern, stored in m_KeyLoginHardInfoDelegate.
		/// </summary>
		public event ISignInEvents_KeyLoginHardInfoEventHandler KeyLoginHardInfo
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					ISignInEvents_SinkHelper isignInEvents_SinkHelper = new ISignInEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(isignInEvents_SinkHelper, out dwCookie);
					isignInEvents_SinkHelper.m_dwCookie = dwCookie;
					isignInEvents_SinkHelper.m_KeyLoginHardInfoDelegate = value;
					this.m_aEventSinkHelpers.Add(isignInEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						int i = 0;
						if (0 < count)
						{
							while (i < count)
							{
								ISignInEvents_SinkHelper isignInEvents_SinkHelper = (ISignInEvents_SinkHelper)this.m_aEventSinkHelpers[i];
								// Unadvise uses the cookie stored at add time, so each removal
								// detaches the sink that was advised for that handler.
								if (isignInEvents_SinkHelper.m_KeyLoginHardInfoDelegate != null && isignInEvents_SinkHelper.m_KeyLoginHardInfoDelegate.Equals(value))
								{
									this.m_aEventSinkHelpers.RemoveAt(i);
									this.m_ConnectionPoint.Unadvise(isignInEvents_SinkHelper.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(this.m_ConnectionPoint);
										this.m_ConnectionPoint = null;
										this.m_aEventSinkHelpers = null;
									}
									break;
								}
								i++;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// KeyAuthorizeSN follows the same pattern, on the sink's KeyAuthorizeSN field.
		/// </summary>
		public event ISignInEvents_KeyAuthorizeSNEventHandler KeyAuthorizeSN
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					ISignInEvents_SinkHelper isignInEvents_SinkHelper = new ISignInEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(isignInEvents_SinkHelper, out dwCookie);
					isignInEvents_SinkHelper.m_dwCookie = dwCookie;
					isignInEvents_SinkHelper.m_KeyAuthorizeSNDelegate = value;
					this.m_aEventSinkHelpers.Add(isignInEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						int i = 0;
						if (0 < count)
						{
							while (i < count)
							{
								ISignInEvents_SinkHelper isignInEvents_SinkHelper = (ISignInEvents_SinkHelper)this.m_aEventSinkHelpers[i];
								// The release below happens inside the lock, so no add can use the
								// connection point while it is being released.
								if (isignInEvents_SinkHelper.m_KeyAuthorizeSNDelegate != null && isignInEvents_SinkHelper.m_KeyAuthorizeSNDelegate.Equals(value))
								{
									this.m_aEventSinkHelpers.RemoveAt(i);
									this.m_ConnectionPoint.Unadvise(isignInEvents_SinkHelper.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(this.m_ConnectionPoint);
										this.m_ConnectionPoint = null;
										this.m_aEventSinkHelpers = null;
									}
									break;
								}
								i++;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// KeyLoginStatusSN follows the same pattern, on the KeyLoginStatusSN field.
		/// </summary>
		public event ISignInEvents_KeyLoginStatusSNEventHandler KeyLoginStatusSN
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					ISignInEvents_SinkHelper isignInEvents_SinkHelper = new ISignInEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(isignInEvents_SinkHelper, out dwCookie);
					isignInEvents_SinkHelper.m_dwCookie = dwCookie;
					isignInEvents_SinkHelper.m_KeyLoginStatusSNDelegate = value;
					this.m_aEventSinkHelpers.Add(isignInEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						int i = 0;
						if (0 < count)
						{
							while (i < count)
							{
								ISignInEvents_SinkHelper isignInEvents_SinkHelper = (ISignInEvents_SinkHelper)this.m_aEventSinkHelpers[i];
								// A match here may sit behind sinks for any other event; the scan
								// walks the mixed list from index 0.
								if (isignInEvents_SinkHelper.m_KeyLoginStatusSNDelegate != null && isignInEvents_SinkHelper.m_KeyLoginStatusSNDelegate.Equals(value))
								{
									this.m_aEventSinkHelpers.RemoveAt(i);
									this.m_ConnectionPoint.Unadvise(isignInEvents_SinkHelper.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(this.m_ConnectionPoint);
										this.m_ConnectionPoint = null;
										this.m_aEventSinkHelpers = null;
									}
									break;
								}
								i++;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// KeyStatusSN follows the same pattern on its own field, separate from KeyStatus, so
		/// removing one never detaches the other.
		/// </summary>
		public event ISignInEvents_KeyStatusSNEventHandler KeyStatusSN
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						// After a full release this call creates a new list, so earlier cookies
						// are never reused against it.
						this.Init();
					}
					ISignInEvents_SinkHelper isignInEvents_SinkHelper = new ISignInEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(isignInEvents_SinkHelper, out dwCookie);
					isignInEvents_SinkHelper.m_dwCookie = dwCookie;
					isignInEvents_SinkHelper.m_KeyStatusSNDelegate = value;
					this.m_aEventSinkHelpers.Add(isignInEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						int i = 0;
						if (0 < count)
						{
							while (i < count)
							{
								ISignInEvents_SinkHelper isignInEvents_SinkHelper = (ISignInEvents_SinkHelper)this.m_aEventSinkHelpers[i];
								if (isignInEvents_SinkHelper.m_KeyStatusSNDelegate != null && isignInEvents_SinkHelper.m_KeyStatusSNDelegate.Equals(value))
								{
									this.m_aEventSinkHelpers.RemoveAt(i);
									this.m_ConnectionPoint.Unadvise(isignInEvents_SinkHelper.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(this.m_ConnectionPoint);
										this.m_ConnectionPoint = null;
										this.m_aEventSinkHelpers = null;
									}
									break;
								}
								i++;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// KeyLoginInfoSN follows the same pattern, on the KeyLoginInfoSN field.
		/// </summary>
		public event ISignInEvents_KeyLoginInfoSNEventHandler KeyLoginInfoSN
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					ISignInEvents_SinkHelper isignInEvents_SinkHelper = new ISignInEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(isignInEvents_SinkHelper, out dwCookie);
					isignInEvents_SinkHelper.m_dwCookie = dwCookie;
					isignInEvents_SinkHelper.m_KeyLoginInfoSNDelegate = value;
					this.m_aEventSinkHelpers.Add(isignInEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						int i = 0;
						if (0 < count)
						{
							while (i < count)
							{
								ISignInEvents_SinkHelper isignInEvents_SinkHelper = (ISignInEvents_SinkHelper)this.m_aEventSinkHelpers[i];
								// Sinks that hold only other delegates have this field null and
								// fail the first test before Equals runs.
								if (isignInEvents_SinkHelper.m_KeyLoginInfoSNDelegate != null && isignInEvents_SinkHelper.m_KeyLoginInfoSNDelegate.Equals(value))
								{
									this.m_aEventSinkHelpers.RemoveAt(i);
									this.m_ConnectionPoint.Unadvise(isignInEvents_SinkHelper.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(this.m_ConnectionPoint);
										this.m_ConnectionPoint = null;
										this.m_aEventSinkHelpers = null;
									}
									break;
								}
								i++;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// KeyLoginHardInfoEx follows the same pattern, kept apart from KeyLoginHardInfo by its own
		/// delegate field.
		/// </summary>
		public event ISignInEvents_KeyLoginHardInfoExEventHandler KeyLoginHardInfoEx
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					ISignInEvents_SinkHelper isignInEvents_SinkHelper = new ISignInEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(isignInEvents_SinkHelper, out dwCookie);
					isignInEvents_SinkHelper.m_dwCookie = dwCookie;
					isignInEvents_SinkHelper.m_KeyLoginHardInfoExDelegate = value;
					this.m_aEventSinkHelpers.Add(isignInEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						int i = 0;
						if (0 < count)
						{
							while (i < count)
							{
								ISignInEvents_SinkHelper isignInEvents_SinkHelper = (ISignInEvents_SinkHelper)this.m_aEventSinkHelpers[i];
								// A remove that finds no match leaves the connection point held,
								// even when other events have no sinks.
								if (isignInEvents_SinkHelper.m_KeyLoginHardInfoExDelegate != null && isignInEvents_SinkHelper.m_KeyLoginHardInfoExDelegate.Equals(value))
								{
									this.m_aEventSinkHelpers.RemoveAt(i);
									this.m_ConnectionPoint.Unadvise(isignInEvents_SinkHelper.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(this.m_ConnectionPoint);
										this.m_ConnectionPoint = null;
										this.m_aEventSinkHelpers = null;
									}
									break;
								}
								i++;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// KeyStatusUID2 follows the same pattern, on the KeyStatusUID2 field.
		/// </summary>
		public event ISignInEvents_KeyStatusUID2EventHandler KeyStatusUID2
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					ISignInEvents_SinkHelper isignInEvents_SinkHelper = new ISignInEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(isignInEvents_SinkHelper, out dwCookie);
					isignInEvents_SinkHelper.m_dwCookie = dwCookie;
					isignInEvents_SinkHelper.m_KeyStatusUID2Delegate = value;
					this.m_aEventSinkHelpers.Add(isignInEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						int i = 0;
						if (0 < count)
						{
							while (i < count)
							{
								ISignInEvents_SinkHelper isignInEvents_SinkHelper = (ISignInEvents_SinkHelper)this.m_aEventSinkHelpers[i];
								// Only the KeyStatusUID2 field is compared here.
								if (isignInEvents_SinkHelper.m_KeyStatusUID2Delegate != null && isignInEvents_SinkHelper.m_KeyStatusUID2Delegate.Equals(value))
								{
									this.m_aEventSinkHelpers.RemoveAt(i);
									this.m_ConnectionPoint.Unadvise(isignInEvents_SinkHelper.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(this.m_ConnectionPoint);
										this.m_ConnectionPoint = null;
										this.m_aEventSinkHelpers = null;
									}
									break;
								}
								i++;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// BaseCmdStatus follows the same pattern, on the BaseCmdStatus field.
		/// </summary>
		public event ISignInEvents_BaseCmdStatusEventHandler BaseCmdStatus
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					ISignInEvents_SinkHelper isignInEvents_SinkHelper = new ISignInEvents_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(isignInEvents_SinkHelper, out dwCookie);
					isignInEvents_SinkHelper.m_dwCookie = dwCookie;
					isignInEvents_SinkHelper.m_BaseCmdStatusDelegate = value;
					this.m_aEventSinkHelpers.Add(isignInEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (this.m_aEventSinkHelpers != null)
					{
						int count = this.m_aEventSinkHelpers.Count;
						int i = 0;
						if (0 < count)
						{
							while (i < count)
							{
								ISignInEvents_SinkHelper isignInEvents_SinkHelper = (ISignInEvents_SinkHelper)this.m_aEventSinkHelpers[i];
								// As in every remove accessor here, at most one BaseCmdStatus sink
								// is detached per call.
								if (isignInEvents_SinkHelper.m_BaseCmdStatusDelegate != null && isignInEvents_SinkHelper.m_BaseCmdStatusDelegate.Equals(value))
								{
									this.m_aEventSinkHelpers.RemoveAt(i);
									this.m_ConnectionPoint.Unadvise(isignInEvents_SinkHelper.m_dwCookie);
									if (count <= 1)
									{
										Marshal.ReleaseComObject(this.m_ConnectionPoint);
										this.m_ConnectionPoint = null;
										this.m_aEventSinkHelpers = null;
									}
									break;
								}
								i++;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// The argument must implement IConnectionPointContainer, or the cast throws
		/// InvalidCastException here; no connection point is looked up until the first add.
		/// </summary>
		public ISignInEvents_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}

		/// <summary>
		/// Runs ReleaseEventSinks first; GC.SuppressFinalize then tells the runtime not to run a
		/// finalizer for this instance.
		/// </summary>
		public void Dispose()
		{
			this.ReleaseEventSinks();
			GC.SuppressFinalize(this);
		}
	}
}
