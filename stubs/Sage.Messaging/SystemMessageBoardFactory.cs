// Stand-in for Sage.Messaging.SystemMessageBoardFactory of the maker's messaging library: the local message
// board shared by this machine's programs, kept as files under <ApplicationData>/Sage/MessageBoards/Local/<type id>.
using System;
using System.IO;

namespace Sage.Messaging
{
    public static class SystemMessageBoardFactory
    {
        private static readonly MessageTargetCache s_cache = new MessageTargetCache();
        private static readonly MessageChannel s_channel = new MessageChannel(s_cache);

        public static MessageTargetCache LocalMessageBoardTargetCache
        {
            get { return s_cache; }
        }

        public static MessageChannel LocalMessageBoardChannel
        {
            get { return s_channel; }
        }

        internal static string FolderOf(string typeId)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sage", "MessageBoards", "Local", typeId);
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
