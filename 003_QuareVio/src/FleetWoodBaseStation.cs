using System;
using System.Windows.Forms;

namespace QuareVio
{
    /// <summary>
    /// What the Fleetwood bases share: the address or serial number that finds the base, its
    /// port, channel and timeout.
    /// </summary>
    public abstract class FleetWoodBaseStation : BasicBaseStation, IDisposable
    {
        protected FleetWoodBaseStationTypes type;
        protected int timeOut;
        protected string serialNumber;
        protected string baseVersion;
        protected string IPAddress;
        protected int port;
        protected int channel;

        protected FleetWoodBaseStation(FleetWoodBaseStationTypes type, int port)
            : base(port)
        {
            this.type = type;
            this.port = port;
        }

        public void SetIPAddress(string ip)
        {
            IPAddress = ip;
        }

        /// <summary>
        /// An empty text keeps null, so that GetSerialNumber asks the base.
        /// </summary>
        public void SetSerialNumber(string serial)
        {
            serialNumber = string.IsNullOrEmpty(serial) ? null : serial;
        }

        public override int GetPort()
        {
            return port;
        }

        public virtual int GetTimeOut()
        {
            return timeOut;
        }

        public virtual void SetTimeOut(int timeOut)
        {
            this.timeOut = timeOut;
        }

        public abstract Control Attach(Form host);

        public abstract void Detach(Form host);

        /// <summary>
        /// Closes the communication and lets go of the base.
        /// </summary>
        public void Dispose()
        {
            Disconnect();
            Detach(null);
        }
    }
}
