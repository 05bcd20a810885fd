namespace QuareVio
{
    /// <summary>
    /// The Meridia station. Its driver is not in the project: only the station manager's type tests
    /// use this class.
    /// </summary>
    public abstract class MeridiaBaseStation : BasicBaseStation
    {
        protected MeridiaBaseStation(int port)
            : base(port)
        {
        }
    }
}
