// Stand-in for Sage.SData.Client.WebServiceBaseCollectionFactory of the maker's SData client library:
// makes a collection, read from the server or empty.
namespace Sage.SData.Client
{
    public class WebServiceBaseCollectionFactory<T> where T : new()
    {
        protected WebServiceBaseCollectionFactory()
        {
        }

        public static WebServiceBaseCollectionFactory<T> Factory
        {
            get { return new WebServiceBaseCollectionFactory<T>(); }
        }

        public T CreateNew(ISDataConnection connection)
        {
            return CreateNew(connection, true);
        }

        /// <summary>With bLoad the collection holds the resource's entries read from the server.</summary>
        public T CreateNew(ISDataConnection connection, bool bLoad)
        {
            T collection = new T();
            if (bLoad)
                ((ISDataLoadable)collection).Load(connection);
            return collection;
        }
    }
}
