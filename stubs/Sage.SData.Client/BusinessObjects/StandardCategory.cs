// Stand-in for Sage.SData.Client.BusinessObjects.StandardCategory of the maker's SData client library: a cost category.
namespace Sage.SData.Client.BusinessObjects
{
    [SDataServiceMapping(Service = "Newport", Version = "Default", Resource = "StandardCategories")]
    public class StandardCategory : WebServiceObject
    {
        [SDataXMLMapping("ID")]
        public string ID { get; set; }

        [SDataXMLMapping("Description")]
        public string Description { get; set; }
    }
}
