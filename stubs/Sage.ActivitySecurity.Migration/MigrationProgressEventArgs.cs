// Stand-in for Sage.ActivitySecurity.Migration.MINOVIO.MigrationProgressEventArgs of the maker's
// security migration library (compiled into 005): the item being migrated.
using System;

namespace Sage.ActivitySecurity.Migration.MINOVIO
{
    public class MigrationProgressEventArgs : EventArgs
    {
        public MigrationProgressEventArgs(string currentItem)
        {
            CurrentItem = currentItem;
        }

        public string CurrentItem { get; private set; }
    }
}
