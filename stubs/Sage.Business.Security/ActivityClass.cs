// Stand-in for Sage.Business.Security.ActivityClass of the maker's Sage.Business.Security library: an activity (a secured task).
using System.Data;

namespace Sage.Business.Security
{
    public class ActivityClass
    {
        internal ActivityClass(DataRow row)
        {
            Row = row;
        }

        internal DataRow Row { get; private set; }

        public string ActivityId
        {
            get { return (string)Row["ActivityId"]; }
        }

        public string ActivityName
        {
            get { return (string)Row["ActivityName"]; }
            set { Row["ActivityName"] = value; }
        }

        public string DisplayName
        {
            get { return (string)Row["DisplayName"]; }
            set { Row["DisplayName"] = value; }
        }

        public string Description
        {
            get { return (string)Row["Description"]; }
            set { Row["Description"] = value; }
        }

        /// <summary>The application abbreviation followed by the task id, e.g. "PJ7010".</summary>
        public string AlternateActivityId
        {
            get { return (string)Row["AlternateActivityId"]; }
            set { Row["AlternateActivityId"] = value; }
        }

        public bool Disabled
        {
            get { return (bool)Row["Disabled"]; }
            set { Row["Disabled"] = value; }
        }
    }
}
