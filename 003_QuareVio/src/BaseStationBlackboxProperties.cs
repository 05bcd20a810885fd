using BaseStationMgr;

namespace QuareVio
{
    /// <summary>
    /// Adds or edits a Blackbox server: its IP address, port and keypad range.
    /// </summary>
    public class BaseStationBlackboxProperties : BaseStationIPProperties
    {
        public BaseStationBlackboxProperties(BaseStationInfo bsInfo)
            : base(bsInfo, BaseStationTypes.BLACKBOXTYPE)
        {
            this.Text = "Blackbox";
        }
    }
}
