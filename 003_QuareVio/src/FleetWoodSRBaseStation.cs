namespace QuareVio
{
    /// <summary>
    /// The Fleetwood SR base. Its driver is not in the project: only the station manager's type
    /// tests use this class.
    /// </summary>
    public abstract class FleetWoodSRBaseStation : FleetWoodBaseStation
    {
        protected FleetWoodSRBaseStation(int port)
            : base(FleetWoodBaseStationTypes.SR, port)
        {
        }
    }
}
