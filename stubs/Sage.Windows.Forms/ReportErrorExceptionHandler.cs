// Stand-in for Sage.Windows.Forms.Controls.ReportErrorExceptionHandler of the maker's
// Sage.Windows.Forms library: under the data access policy, data and file errors are reported to
// the user and count as handled; other exceptions and policies are left to the caller.
using System;
using System.Data;
using System.Data.Common;
using System.IO;

namespace Sage.Windows.Forms.Controls
{
    public static class ReportErrorExceptionHandler
    {
        public static bool HandleException(Exception exception, string policyName, string caption, ReportError reportError)
        {
            if (policyName != Sage.AOF.Constants.DataAccessExceptionHandler
                || !(exception is DbException || exception is DataException || exception is IOException))
            {
                return false;
            }
            reportError(caption, exception.Message);
            return true;
        }
    }
}
