/*
 * Maps the Newport service's StandardCostCodes resource, default version, to an object whose three
 * string properties are read from XML elements of the same names.
 */
using System;

namespace Sage.SData.Client.BusinessObjects
{
    [SDataServiceMapping(Service = "Newport", Version = "Default", Resource = "StandardCostCodes")]
    public class StandardCostCode : WebServiceObject
    {
        public StandardCostCode()
        {
        }

        #region Property Definitions

        [SDataXMLMapping("CostCodeID")]
        public string CostCodeID { get; set; }

        [SDataXMLMapping("CostCode")]
        public string CostCode { get; set; }

        [SDataXMLMapping("Description")]
        public string Description { get; set; }
        #endregion
    }
}
