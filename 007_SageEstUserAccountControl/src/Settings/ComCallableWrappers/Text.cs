using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	/// <summary>
	/// Sample text's back colour, fore colour ("R,G,B" each) and font (FontSettings text), stored
	/// together as "BackColor|ForeColor|Font". Ignore tells SetTextSettings which parts to write.
	/// </summary>
	[ComVisible(true)]
	public class Text
	{
		public string BackColor = string.Empty;
		public string ForeColor = string.Empty;
		public string Font = string.Empty;
		public TextIgnoreFlag Ignore = TextIgnoreFlag.None;

		/// <summary>
		/// A new empty text on each read, so changing it never changes another caller's.
		/// </summary>
		public static Text Empty
		{
			get { return new Text(); }
		}

		public static Text Parse( string text )
		{
			string[] parts = ( text ?? string.Empty ).Split( '|' );
			Text result = new Text();
			result.BackColor = parts[0];
			result.ForeColor = parts.Length > 1 ? parts[1] : string.Empty;
			result.Font = parts.Length > 2 ? parts[2] : string.Empty;
			return result;
		}

		public static string Convert( Text text )
		{
			return string.Join( "|", new string[] { text.BackColor, text.ForeColor, text.Font } );
		}
	}
}
