/*
 * Declares an Html/Text message type and an empty MessageBox class.
 */
using System.Windows.Forms;

namespace IXVIVEX.Windows
{
    public enum MessageType
    {
        Html = 0,
        Text = 1,
    }

    public class MessageBox
    {
        public MessageBox()
        {


        }
    }
}
