namespace QuareVio
{
    /// <summary>
    /// The Fleetwood IQ base. Its driver is not in the project: only the station manager's type
    /// tests use this class.
    /// </summary>
    public abstract class FleetWoodIQBaseStation : FleetWoodBaseStation
    {
        protected FleetWoodIQBaseStation(int port)
            : base(FleetWoodBaseStationTypes.IQ, port)
        {
        }
    }
}
