namespace ReplyInteract
{
    using System.Runtime.InteropServices;
    using System.Threading;

    internal sealed partial class ISignInEvents_EventProvider
    {
        /// <summary>
        /// Called by Dispose: unadvises every sink in the list, then releases the connection point
        /// and clears both fields, as the remove methods do for the last sink.
        /// </summary>
        private void ReleaseEventSinks()
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    foreach (ISignInEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
