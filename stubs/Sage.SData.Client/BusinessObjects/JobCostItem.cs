// Stand-in for Sage.SData.Client.BusinessObjects.JobCostItem of the maker's SData client library.
namespace Sage.SData.Client.BusinessObjects
{
    [SDataServiceMapping(Service = "Newport", Version = "Default", Resource = "JobCostItems")]
    public class JobCostItem : WebServiceObject
    {
    }
}
