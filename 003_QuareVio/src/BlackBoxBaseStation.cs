namespace QuareVio
{
    /// <summary>
    /// The BlackBox station. Its driver is not in the project: only the station manager's type tests
    /// use this class.
    /// </summary>
    public abstract class BlackBoxBaseStation : BasicBaseStation
    {
        protected BlackBoxBaseStation(int port)
            : base(port)
        {
        }
    }
}
