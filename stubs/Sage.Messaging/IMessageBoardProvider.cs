// Stand-in for Sage.Messaging.IMessageBoardProvider of the maker's Sage.Messaging library.
namespace Sage.Messaging
{
    public interface IMessageBoardProvider
    {
        IMessageBoard GetMessageBoard(string name);
    }
}
