// Stand-in for Sage.Messaging.MessageBoardProvider of the maker's Sage.Messaging library: a message
// board is a file <ApplicationData>/Sage/MessageBoards/<name>.txt, one message a line.
using System;
using System.IO;

namespace Sage.Messaging
{
    public class MessageBoardProvider : IMessageBoardProvider
    {
        private class FileMessageBoard : IMessageBoard
        {
            internal string Path;

            public void SendMessage(string messageText, object context)
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
                File.AppendAllText(Path, messageText + Environment.NewLine);
            }
        }

        public IMessageBoard GetMessageBoard(string name)
        {
            return new FileMessageBoard { Path = System.IO.Path.Combine(Environment.GetFolderPath(
                Environment.SpecialFolder.ApplicationData), "Sage", "MessageBoards", name + ".txt") };
        }
    }
}
