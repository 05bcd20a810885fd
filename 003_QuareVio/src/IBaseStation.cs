namespace QuareVio
{
    /// <summary>
    /// What the station manager reads of every station it finds.
    /// </summary>
    public interface IBaseStation
    {
        int GetChannel();
        string GetKeypadsRange();
        int GetPort();
        string GetSerialNumber();
    }
}
