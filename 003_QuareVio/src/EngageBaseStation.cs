namespace QuareVio
{
    /// <summary>
    /// The Engage station. Its driver is not in the project: only the station manager's type tests
    /// use this class.
    /// </summary>
    public abstract class EngageBaseStation : BasicBaseStation
    {
        protected EngageBaseStation(int port)
            : base(port)
        {
        }
    }
}
