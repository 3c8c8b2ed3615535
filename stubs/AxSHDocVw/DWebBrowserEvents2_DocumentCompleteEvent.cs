// Stand-in for AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent of the web browser control's interop.
namespace AxSHDocVw
{
    public class DWebBrowserEvents2_DocumentCompleteEvent
    {
        public object pDisp;
        public object uRL;

        public DWebBrowserEvents2_DocumentCompleteEvent(object pDisp, object uRL)
        {
            this.pDisp = pDisp;
            this.uRL = uRL;
        }
    }
}
