using System.Windows.Forms;

namespace QuareVio
{
    /// <summary>
    /// The wait dialog that ReplyInteractBaseStation closes once the bases answer.
    /// </summary>
    public class WaitingReplyInteract : Form
    {
    }
}
