// Stand-in for Sage.Messaging.IMessageBoard of the maker's Sage.Messaging library.
namespace Sage.Messaging
{
    public interface IMessageBoard
    {
        void SendMessage(string messageText, object context);
    }
}
