/*
 * Two event-argument types that derive from EventArgs and carry no data.
 */
using System;

namespace QuareVio
{
    public class KeypadDataReceivedEventArgs : EventArgs
    {
    }

    public class KeypadMsgTimeoutEventArgs : EventArgs
    {
    }
}
