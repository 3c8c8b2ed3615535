// Stand-in for Sage.Windows.Forms.DataMaintenanceControl.BaseDisplayTextProvider of the maker's
// Sage.Windows.Forms library: gives a data-maintenance column its header text.
namespace Sage.Windows.Forms.DataMaintenanceControl
{
    public abstract class BaseDisplayTextProvider
    {
        public string DisplayText
        {
            get { return OnDisplayText(); }
        }

        protected abstract string OnDisplayText();
    }
}
