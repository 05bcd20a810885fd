namespace QuareVio
{
    /// <summary>
    /// The Infomantis station. Its driver is not in the project: only the station manager's type tests
    /// use this class.
    /// </summary>
    public abstract class InfomantisBaseStation : BasicBaseStation
    {
        protected InfomantisBaseStation(int port)
            : base(port)
        {
        }
    }
}
