using BaseStationMgr;

namespace QuareVio
{
    /// <summary>
    /// Edits a Reply Leaf base: its serial number is shown, its channel can be changed.
    /// </summary>
    public class ReplyLeafProperties : BaseStationProperties
    {
        public ReplyLeafProperties(BaseStationInfo bsInfo)
            : base(bsInfo)
        {
            this.Text = "Reply Leaf";
        }
    }
}
