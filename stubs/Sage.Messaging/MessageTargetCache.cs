// Stand-in for the target cache of the maker's messaging library: the targets this program registers by
// message type; messages other programs leave for those types on the local board are handed to them.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Sage.Messaging
{
    public class MessageTargetCache
    {
        private readonly Dictionary<string, List<IMessageTargetWithReturn>> m_targets = new Dictionary<string, List<IMessageTargetWithReturn>>();
        private Timer m_timer;

        public void AddRunningTarget(string typeId, IMessageTargetWithReturn target)
        {
            lock (m_targets)
            {
                if (!m_targets.ContainsKey(typeId))
                    m_targets[typeId] = new List<IMessageTargetWithReturn>();
                m_targets[typeId].Add(target);
                if (m_timer == null)
                    m_timer = new Timer(s => Poll(), null, 100, 100);
            }
        }

        public void RemoveRunningTarget(string typeId, IMessageTargetWithReturn target)
        {
            lock (m_targets)
            {
                if (m_targets.ContainsKey(typeId))
                    m_targets[typeId].Remove(target);
            }
        }

        /// <summary>Hands the message to this program's targets of its type; null when there are none.</summary>
        internal string Deliver(string typeXml, string body)
        {
            IMessageTargetWithReturn[] targets;
            lock (m_targets)
            {
                List<IMessageTargetWithReturn> list;
                if (!m_targets.TryGetValue(MessageTypeDescriptor.IdOf(typeXml), out list) || list.Count == 0)
                    return null;
                targets = list.ToArray();
            }
            StringBuilder responses = new StringBuilder();
            foreach (IMessageTargetWithReturn target in targets)
                responses.Append(target.ReceiveMessage(typeXml, body));
            return responses.ToString();
        }

        private void Poll()
        {
            string[] typeIds;
            lock (m_targets)
                typeIds = m_targets.Where(t => t.Value.Count > 0).Select(t => t.Key).ToArray();
            foreach (string typeId in typeIds)
            {
                foreach (string file in Directory.GetFiles(SystemMessageBoardFactory.FolderOf(typeId), "*.msg"))
                {
                    string claimed = Path.ChangeExtension(file, ".work");
                    try
                    {
                        File.Move(file, claimed);
                    }
                    catch (IOException)
                    {
                        continue;
                    }
                    XElement message = XElement.Load(claimed);
                    string responses = Deliver((string)message.Element("Type"), (string)message.Element("Body")) ?? string.Empty;
                    File.WriteAllText(claimed, responses);
                    File.Move(claimed, Path.ChangeExtension(file, ".resp"));
                }
            }
        }
    }
}
