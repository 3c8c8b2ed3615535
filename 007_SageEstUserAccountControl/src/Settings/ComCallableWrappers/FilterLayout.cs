using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	/// <summary>
	/// A dialog's chosen filter and layout, stored as "CurrentFilter|CurrentLayout".
	/// </summary>
	[ComVisible(true)]
	public class FilterLayout
	{
		public const string DefaultFilter = "Default";
		public const string DefaultLayout = "Default";

		public string CurrentFilter;
		public string CurrentLayout;

		/// <summary>
		/// A new filter layout with the defaults on each read.
		/// </summary>
		public static FilterLayout Empty
		{
			get { return new FilterLayout { CurrentFilter = DefaultFilter, CurrentLayout = DefaultLayout }; }
		}

		public static FilterLayout Parse( string text )
		{
			string[] parts = ( text ?? string.Empty ).Split( new[] { '|' }, 2 );
			FilterLayout layout = new FilterLayout();
			layout.CurrentFilter = parts[0];
			layout.CurrentLayout = parts.Length > 1 ? parts[1] : string.Empty;
			return layout;
		}

		public static string Convert( FilterLayout layout )
		{
			return layout.CurrentFilter + "|" + layout.CurrentLayout;
		}
	}
}
