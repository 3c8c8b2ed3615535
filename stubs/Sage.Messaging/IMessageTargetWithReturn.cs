// Stand-in for Sage.Messaging.IMessageTargetWithReturn of the maker's messaging library: a target that answers a message.
namespace Sage.Messaging
{
    public interface IMessageTargetWithReturn
    {
        string ReceiveMessage(string strMessageType, object message);
    }
}
