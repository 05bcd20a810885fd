namespace QuareVio
{
    /// <summary>
    /// The Fleetwood G2 base. Its driver is not in the project: only the station manager's type
    /// tests use this class.
    /// </summary>
    public abstract class FleetWoodG2BaseStation : FleetWoodBaseStation
    {
        protected FleetWoodG2BaseStation(int port)
            : base(FleetWoodBaseStationTypes.G2, port)
        {
        }
    }
}
