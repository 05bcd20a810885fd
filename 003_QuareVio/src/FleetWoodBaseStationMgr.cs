using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace QuareVio
{
    /// <summary>
    /// Finds the Fleetwood bases attached to this machine.
    /// </summary>
    public class FleetWoodBaseStationMgr
    {
        /// <summary>
        /// Finds up to num G3 bases through the Reply+ API, each connected. The five options
        /// choose the drivers of the other Fleetwood kinds, which the project does not have, so
        /// they change nothing.
        /// </summary>
        public List<IBaseStation> DiscoverBaseStations(Form host, int num, bool sr, bool g2, bool g3, bool iq, bool x5)
        {
            List<IBaseStation> list = new List<IBaseStation>();
            for (int i = 0; i < num; i++)
            {
                FleetWoodG3BaseStation bs = new FleetWoodG3BaseStation("");
                bs.Connect();
                if (!bs.IsConnected())
                {
                    bs.Detach(host);
                    break;
                }
                Trace.WriteLine("DiscoverBaseStations G3 " + bs.GetSerialNumber());
                list.Add(bs);
            }
            return list;
        }
    }
}
