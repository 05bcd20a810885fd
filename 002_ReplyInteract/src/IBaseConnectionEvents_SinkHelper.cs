namespace ReplyInteract
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Sink that the COM source calls through IBaseConnectionEvents. Each sink forwards only
    /// the events whose delegate is set, so several sinks can share one connection point.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IBaseConnectionEvents_SinkHelper : IBaseConnectionEvents
    {
        public IBaseConnectionEvents_BaseOnLineEventHandler m_BaseOnLineDelegate;

        public IBaseConnectionEvents_OutputDataEventHandler m_OutputDataDelegate;

        public IBaseConnectionEvents_InputDataEventHandler m_InputDataDelegate;

        public IBaseConnectionEvents_DebugDateEventHandler m_DebugDateDelegate;

        /// <summary>
        /// Cookie returned by Advise for this sink; Unadvise needs it.
        /// </summary>
        public int m_dwCookie;

        public void BaseOnLine(int BaseID, int BaseState)
        {
            if (m_BaseOnLineDelegate != null)
            {
                m_BaseOnLineDelegate(BaseID, BaseState);
            }
        }

        public void OutputData(int BaseID, string Data)
        {
            if (m_OutputDataDelegate != null)
            {
                m_OutputDataDelegate(BaseID, Data);
            }
        }

        public void InputData(int BaseID, string Data)
        {
            if (m_InputDataDelegate != null)
            {
                m_InputDataDelegate(BaseID, Data);
            }
        }

        public void DebugDate(int BaseID, string Data)
        {
            if (m_DebugDateDelegate != null)
            {
                m_DebugDateDelegate(BaseID, Data);
            }
        }

        internal IBaseConnectionEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_BaseOnLineDelegate = null;
            m_OutputDataDelegate = null;
            m_InputDataDelegate = null;
            m_DebugDateDelegate = null;
        }
    }
}
