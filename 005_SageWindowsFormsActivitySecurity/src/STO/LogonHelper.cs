/*
 * Wraps the shared ActivitySecurity logon so that errors go through the standard exception
 * handler. A logon stopped by a handled error returns false, and an unhandled error is traced and
 * rethrown.
 */
using System.Windows.Forms;
using Sage.Diagnostics;
using Sage.AOF;
using Sage.Windows.Forms.Controls;
using System;

namespace Sage.Windows.Forms.ActivitySecurity.STO
{
    public static class LogonHelper
    {
        public static bool useEnforceSecurityDirect;

        public static bool Logon(IWin32Window owner)
		{
            try
            {
                // Copies this class's flag into the inner helper's static field before every call,
                // so the most recent setting here is the one in effect.
                ActivitySecurity.LogonHelper.useEnforceSecurityDirect = LogonHelper.useEnforceSecurityDirect;
                return ActivitySecurity.LogonHelper.Logon(owner);
            }
			catch (Exception exception)
			{
				bool handled = ReportErrorExceptionHandler.HandleException(exception, Sage.AOF.Constants.DataAccessExceptionHandler, Strings.LogOn, new ReportError(TaskMessageBox.ReportError));
				if (!handled)
				{
					LogonHelper.TraceUnhandledException(exception);
					throw;
				}
			}
			return false;
		}

		/// <summary>
		/// Writes one trace line per exception, then recurses into InnerException, so a wrapped
		/// chain is logged outermost first.
		/// </summary>
		private static void TraceUnhandledException(Exception e)
		{
			ErrorTrace.WriteLine((object)null, "Unexpected {0} during logon. {1}", new object[]
			{
				e.GetType().ToString(),
				e.Message
			});
			if (e.InnerException != null)
			{
				LogonHelper.TraceUnhandledException(e.InnerException);
			}
		}
	}
}
