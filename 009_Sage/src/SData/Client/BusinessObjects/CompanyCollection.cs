namespace Sage.SData.Client.BusinessObjects
{
    /// <summary>
    /// Summary description for CompanyCollection
    /// </summary>
    public class CompanyCollection : WebServiceObjectCollection<Company>
    {
        /// <summary>
        /// Initializes a new instance of the CompanyCollection class
        /// </summary>
        public CompanyCollection()
            : base()
        {
        }
    }
}
