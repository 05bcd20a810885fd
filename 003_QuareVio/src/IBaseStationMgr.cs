namespace BaseStationMgr
{
    /// <summary>
    /// The members that the remote Blackbox interfaces of RemoteByopad.cs hide; nothing in the
    /// project implements them.
    /// </summary>
    public interface IBaseStationMgr
    {
        void AddClient(string name);
        void SendMessage(string msg);
        string GetServerDataSource();
        void AddCallBack(BlackboxEvent e);
        string Client { set; }
    }

    public class BlackboxEvent
    {
    }

    public enum MomentToMomentVotingResolution
    {
    }
}
