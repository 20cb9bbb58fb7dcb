/*
 * Plain holder for a dialog's title, text and a MessageType priority.
 */
namespace TORBERO.Mobile.Shared.Models
{
    public class DialogMessage
    {
        public enum MessageType
        {
            Normal,
            Short,
            Quick
        }

        public MessageType Priority { get; set; }

        public string Title { get; set; }

        public string Message { get; set; }
    }
}
