// Stand-in for mshtml.IHTMLElement of the HTML document interop: an element's attributes.
namespace mshtml
{
    public interface IHTMLElement
    {
        void setAttribute(string strAttributeName, object AttributeValue, int lFlags);
    }
}
