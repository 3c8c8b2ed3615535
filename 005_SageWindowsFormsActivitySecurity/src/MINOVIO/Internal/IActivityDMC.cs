using System;

namespace Sage.Windows.Forms.ActivitySecurity.MINOVIO.Internal
{
    /// <summary>
    /// A data-maintenance screen of activities that is told when activities change.
    /// </summary>
    public interface IActivityDMC
    {
        /// <summary>
        /// Called when activity data has changed.
        /// </summary>
        void UpdateActivityData(object sender, EventArgs e);
    }
}
