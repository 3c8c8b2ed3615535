// Stand-in for Sage.SData.Client.BusinessObjects.JobCostContractItemFactory of the maker's SData client library.
namespace Sage.SData.Client.BusinessObjects
{
    public class JobCostContractItemFactory : WebServiceBaseFactory<JobCostContractItem>
    {
        protected JobCostContractItemFactory()
        {
        }

        public static JobCostContractItemFactory Factory
        {
            get { return new JobCostContractItemFactory(); }
        }
    }
}
