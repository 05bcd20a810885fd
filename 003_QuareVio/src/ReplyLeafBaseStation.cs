using System.Collections.Generic;

namespace QuareVio
{
    /// <summary>
    /// The Reply Leaf base. No Leaf driver is in the project, so discovery finds none.
    /// </summary>
    public class ReplyLeafBaseStation : IBaseStation
    {
        private int id;
        private int channel;
        private string serialNumber = "";
        private string baseVersion = "";

        /// <summary>
        /// Adds the Leaf bases found to the list: none here.
        /// </summary>
        public void DiscoverBaseStations(List<IBaseStation> list)
        {
        }

        public int GetId()
        {
            return id;
        }

        public int GetChannel()
        {
            return channel;
        }

        public string GetSerialNumber()
        {
            return serialNumber;
        }

        public string GetBaseVersion()
        {
            return baseVersion;
        }

        public int GetPort()
        {
            return id;
        }

        public string GetKeypadsRange()
        {
            return "0-0";
        }
    }
}
