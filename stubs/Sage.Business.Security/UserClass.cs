// Stand-in for Sage.Business.Security.UserClass of the maker's Sage.Business.Security library: a user of the store.
using System.Data;

namespace Sage.Business.Security
{
    public class UserClass
    {
        internal UserClass(DataRow row)
        {
            Row = row;
        }

        internal DataRow Row { get; private set; }

        public string UserId
        {
            get { return (string)Row["UserId"]; }
        }

        public string UserName
        {
            get { return (string)Row["UserName"]; }
            set { Row["UserName"] = value; }
        }

        public string Password
        {
            get { return (string)Row["Password"]; }
            set { Row["Password"] = value; }
        }

        public string Description
        {
            get { return (string)Row["Description"]; }
            set { Row["Description"] = value; }
        }
    }
}
