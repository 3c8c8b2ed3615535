// Stand-in for Sage.Business.ELNETIA.FormattingService of the maker's Sage.Business.ELNETIA library:
// replaces [#X] markers by the descriptions the company set for them; markers with none stay.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Sage.Business.ELNETIA
{
    public class FormattingService : IFormattingService
    {
        public static readonly Dictionary<string, string> Descriptions = new Dictionary<string, string>();

        public string ReplaceDescriptions(string text)
        {
            return Regex.Replace(text ?? string.Empty, @"\[#(\w+)\]", m =>
            {
                string description;
                return Descriptions.TryGetValue(m.Groups[1].Value, out description) ? description : m.Value;
            });
        }
    }
}
