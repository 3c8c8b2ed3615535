// Stand-in for Sage.SData.Client.BusinessObjects.JobCostContractItem of the maker's SData client library: a line of a job's contract.
namespace Sage.SData.Client.BusinessObjects
{
    [SDataServiceMapping(Service = "Newport", Version = "Default", Resource = "JobCostContractItems")]
    public class JobCostContractItem : WebServiceObject
    {
        [SDataXMLMapping("Status")]
        public string Status { get; set; }

        [SDataXMLMapping("ContractID")]
        public string ContractID { get; set; }

        [SDataXMLMapping("LineNumber")]
        public string LineNumber { get; set; }

        [SDataXMLMapping("JobCode")]
        public string JobCode { get; set; }

        [SDataXMLMapping("PrintSequenceNumber")]
        public string PrintSequenceNumber { get; set; }

        [SDataXMLMapping("LineDescription")]
        public string LineDescription { get; set; }

        [SDataXMLMapping("Amount")]
        public string Amount { get; set; }

        [SDataXMLMapping("ContractDate")]
        public string ContractDate { get; set; }
    }
}
