/*
 * Exposes a factory for StandardCategoryCollection objects that can be reached only through
 * Factory, because the constructor is protected.
 */
namespace Sage.SData.Client.BusinessObjects
{
    public class StandardCategoryCollectionFactory : WebServiceBaseCollectionFactory<StandardCategoryCollection>
    {
        protected StandardCategoryCollectionFactory()
            : base()
        {
        }

        public static StandardCategoryCollectionFactory Factory
        {
            get
            {
                // A new factory is created on every access; none is cached.
                return new StandardCategoryCollectionFactory();
            }
        }
    }
}
