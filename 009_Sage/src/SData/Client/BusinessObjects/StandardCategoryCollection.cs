namespace Sage.SData.Client.BusinessObjects
{
    /// <summary>
    /// Summary description for StandardCategoryCollection
    /// </summary>
    public class StandardCategoryCollection : WebServiceObjectCollection<StandardCategory>
    {
        /// <summary>
        /// Initializes a new instance of the StandardCategoryCollection class
        /// </summary>
        public StandardCategoryCollection()
            : base()
        {
        }
    }
}
