// Stand-in for Sage.SData.Client.WebServiceBaseFactory of the maker's SData client library: makes a new object.
namespace Sage.SData.Client
{
    public class WebServiceBaseFactory<T> where T : WebServiceObject, new()
    {
        protected WebServiceBaseFactory()
        {
        }

        public T CreateNew()
        {
            return new T();
        }
    }
}
