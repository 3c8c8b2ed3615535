// Stand-in for mshtml.IHTMLElement2 of the HTML document interop: an element's laid-out content size.
namespace mshtml
{
    public interface IHTMLElement2
    {
        int scrollWidth { get; }
        int scrollHeight { get; }
    }
}
