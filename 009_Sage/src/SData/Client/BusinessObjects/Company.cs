/*
 * Maps the Newport service's resource named by Strings.CompanyResource, default version, to an
 * object with a single Name field.
 */
using System;

namespace Sage.SData.Client.BusinessObjects
{
    [SDataServiceMapping(Service = "Newport", Version = "Default", Resource = Strings.CompanyResource)]
    public class Company : WebServiceObject
    {
        public Company()
        {
        }

        #region Property Definitions
        [SDataXMLMapping("Name")]
        public string Name { get; set; }
        #endregion
    }
}
