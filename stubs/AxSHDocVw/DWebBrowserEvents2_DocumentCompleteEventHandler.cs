// Stand-in for AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler of the web browser control's interop.
namespace AxSHDocVw
{
    public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler(object sender, DWebBrowserEvents2_DocumentCompleteEvent e);
}
