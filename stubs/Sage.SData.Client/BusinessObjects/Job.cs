// Stand-in for Sage.SData.Client.BusinessObjects.Job of the maker's SData client library: a job of the company.
namespace Sage.SData.Client.BusinessObjects
{
    [SDataServiceMapping(Service = "Newport", Version = "Default", Resource = "Jobs")]
    public class Job : WebServiceObject
    {
        [SDataXMLMapping("ID")]
        public string ID { get; set; }
    }
}
