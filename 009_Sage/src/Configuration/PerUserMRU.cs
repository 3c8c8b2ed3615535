/*
 * Keeps a most-recently-used list for one name in a file named after it under the user config
 * location, loading and saving it only when Read and Write are called.
 */
using System.Collections.Generic;
using System.IO;
using Sage.Applications;

namespace Sage.Configuration
{
    public class PerUserMRU
    {
        string _name = string.Empty;
        string _filename = string.Empty;
        MRU _MRU = new MRU();

        /// <summary>
        /// The constructor creates the config directory if it is missing, so the file can later be
        /// written there.
        /// </summary>
        public PerUserMRU(string name)
        {
            _name = name;

            _filename = LibraryManager.UserConfigLocation;

            //make sure the directory exists
            System.IO.Directory.CreateDirectory(_filename);

            //make file name
            _filename = System.IO.Path.Combine(_filename, string.Format("{0}.xml", _name));
        }

        public string Name { get { return _name; } }

        /// <summary>
        /// Returns the live list of the current MRU object; Read replaces that object, so a list
        /// obtained before Read no longer reflects what was loaded.
        /// </summary>
        public List<string> List
        {
            get
            {
                return _MRU.List;
            }
        }

        public string Last
        {
            get
            {
                return _MRU.Last;
            }
            set
            {
                _MRU.Last = value;
            }
        }

        public void Write()
        {
            _MRU.Serialize(new FileInfo(_filename));
        }

        public void Read()
        {
            // With no file present, the current in-memory list is kept, so a new instance stays
            // empty.
            if (System.IO.File.Exists(_filename))
            {
                _MRU = MRU.Deserialize(new FileInfo(_filename));
            }
        }
    }
}
