// Stand-in for the channel of the maker's messaging library: sends a message to the targets of its type,
// in this program or, through the local board's files, in another, and returns their answers.
using System;
using System.IO;
using System.Threading;
using System.Xml.Linq;

namespace Sage.Messaging
{
    public class MessageChannel
    {
        private const int WaitUnclaimedMs = 2000;
        private const int WaitClaimedMs = 10000;
        private readonly MessageTargetCache m_cache;

        internal MessageChannel(MessageTargetCache cache)
        {
            m_cache = cache;
        }

        public string SendMessage(string typeXml, string body)
        {
            string responses = m_cache.Deliver(typeXml, body);
            if (responses == null)
            {
                string file = Path.Combine(SystemMessageBoardFactory.FolderOf(MessageTypeDescriptor.IdOf(typeXml)), Guid.NewGuid().ToString("N"));
                new XElement("Message", new XElement("Type", typeXml), new XElement("Body", body)).Save(file + ".tmp");
                File.Move(file + ".tmp", file + ".msg");
                responses = string.Empty;
                for (int waited = 0; waited < WaitClaimedMs; waited += 50)
                {
                    if (File.Exists(file + ".resp"))
                    {
                        responses = File.ReadAllText(file + ".resp");
                        File.Delete(file + ".resp");
                        break;
                    }
                    if (waited >= WaitUnclaimedMs && File.Exists(file + ".msg"))
                    {
                        File.Delete(file + ".msg");
                        break;
                    }
                    Thread.Sleep(50);
                }
            }
            return "<Responses>" + responses + "</Responses>";
        }
    }
}
