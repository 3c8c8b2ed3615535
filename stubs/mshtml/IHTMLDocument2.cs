// Stand-in for mshtml.IHTMLDocument2 of the HTML document interop: a loaded page.
namespace mshtml
{
    public interface IHTMLDocument2
    {
        IHTMLElement body { get; }
    }
}
