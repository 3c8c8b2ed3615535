using Sage.Formatting;
using Sage.Business.ELNETIA;

namespace Sage.Windows.Forms.ActivitySecurity.STO
{
    /// <summary>
    /// Wrapper for formatting service.
    /// </summary>
	public class Formatter : IFormat
	{
        private IFormattingService _formattingService;

        /// <summary>
        /// Initializes a new instance of the <see cref="Formatter"/> class.
        /// </summary>
        public Formatter()	
		{
            // One formatting service is created per Formatter and reused for every FormatString
            // call.
            _formattingService = new FormattingService();
        }

        /// <summary>
        /// Replaces the [#I] marker values in the strings provided.
        /// </summary>
        /// <param name="text">Text with [#I] markers.</param>
        /// <returns></returns>
        public string FormatString( string text )
        {
            // The text is handed straight to the service. This wrapper adds no handling of its
            // own.
            return _formattingService.ReplaceDescriptions( text );
        }
    }
}
