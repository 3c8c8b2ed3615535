/*
 * The values 1, 3 and 7 equal WindowShowStyle's ShowNormal, ShowMaximized and ShowMinNoActivate.
 */
namespace Sage.EstUserAccountControl.Shell
{
    public enum WindowStyle
    {
		DefaultWindow       = 1,
		Maximize           = 3,
		Minimize            = 7,
    }
}
