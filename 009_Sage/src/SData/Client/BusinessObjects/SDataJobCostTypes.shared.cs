/*
 * SData business object types: a postable JobCostItem collection, and factories for Job and
 * CompanyCollection whose protected constructors allow creation only through derived types.
 */
using Sage.SData.Client;

namespace Sage.SData.Client.BusinessObjects
{
    public class JobCostItemCollection : ExtendedWebServiceObjectCollection<JobCostItem>, IWebServicePost
    {
        public JobCostItemCollection( ) : base( ) { }

        /// <summary>
        /// Hides the base Post with new and returns its result unchanged.
        /// </summary>
        public new bool Post( ISDataConnection connection )
        {
            return base.Post( connection );
        }
    }

    public class JobFactory : WebServiceBaseFactory<Job>
    {
        protected JobFactory() : base( ) { }
    }

    public class CompanyCollectionFactory : WebServiceBaseCollectionFactory<CompanyCollection>
    {
        protected CompanyCollectionFactory() : base() { }
    }
}
