using Sage.SData.Client;

namespace Sage.Applications.SDataIntegration
{
    /// <summary>
    /// The connection to the SData server and company of the session settings, for resources of T.
    /// </summary>
    public class EstimatingSDataConnection<T> : ISDataConnection where T : WebServiceObject
    {
        public string ServerName
        {
            get { return SDataSession.Settings.ServerName; }
        }

        public string Dataset
        {
            get { return SDataSession.Settings.CompanyName; }
        }
    }
}
