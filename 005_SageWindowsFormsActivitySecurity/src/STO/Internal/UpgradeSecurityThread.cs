/*
 * Runs the security migration on its own thread: the base class receives the converter, and
 * CreateThread builds a named thread that calls its MigrateSecurity method.
 */
using System.Threading;
using Sage.Threading;
using Sage.ActivitySecurity.Migration.MINOVIO;

namespace Sage.Windows.Forms.ActivitySecurity.STO.Internal
{
    class UpgradeSecurityThread : ThreadManager
    {
        public UpgradeSecurityThread(object Object)
            : base(Object)
        {
        }

        protected override void CreateThread(object Object)
        {
            SecFileConverter converter = Object as SecFileConverter;
            _thread = new Thread(converter.MigrateSecurity);
            _thread.Name = "UpgradingSecurity";
            // A foreground thread keeps the process alive until the migration finishes.
            _thread.IsBackground = false;
        }
    }
}
