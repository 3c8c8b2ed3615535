// Stand-in for Sage.Business.ELNETIA.FormattingService of the maker's Sage.Business.ELNETIA library:
// replaces [#X] and [<code><kind>] markers (e.g. [18I], [12LP]) by the descriptions the company set
// for them in table DESCRIPTIONS(MARKER, DESCRIPTION) of its database (key: the marker without
// brackets and '#'); markers with none stay. Codes (16 job,
// 18 cost code, 12 category) are formatted by masks kept in table FORMATS(CODE, MASK) of the
// company database: '#' holds one character of the code, any other mask character is a separator.
// Part 0 is the entire mask, part n its n-th run of '#'. A code without a mask is left as it is.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using Sage.Data.AOF;
using Sage.Data.ELNETIA;

namespace Sage.Business.ELNETIA
{
    public class FormattingService : IFormattingService
    {
        private Dictionary<short, string> m_masks;
        private Dictionary<string, string> m_descriptions;

        public string ReplaceDescriptions(string text)
        {
            return Regex.Replace(text ?? string.Empty, @"\[#?(\w+)\]", m =>
            {
                string description;
                if (m_descriptions == null)
                {
                    Refresh();
                }
                return m_descriptions.TryGetValue(m.Groups[1].Value, out description) ? description : m.Value;
            });
        }

        /// <summary>Reads the masks and the descriptions from the current company's database.</summary>
        public void Refresh()
        {
            m_masks = new Dictionary<short, string>();
            m_descriptions = new Dictionary<string, string>();
            DataAccessor accessor = new DataAccessor(ELNETIASessionFactory.GetELNETIASession().CompanyDataFolderConnection);
            foreach (DataRow row in accessor.GetDataTable("SELECT CODE, MASK FROM FORMATS").Rows)
            {
                m_masks[Convert.ToInt16(row["CODE"])] = row["MASK"].ToString();
            }
            foreach (DataRow row in accessor.GetDataTable("SELECT MARKER, DESCRIPTION FROM DESCRIPTIONS").Rows)
            {
                m_descriptions[row["MARKER"].ToString()] = row["DESCRIPTION"].ToString();
            }
        }

        /// <summary>Puts the text's characters (separators left out) into the mask's places, left to right; what does not fit is dropped.</summary>
        public string FormatText(short code, short part, string text)
        {
            string mask = GetMask(code, part);
            if (mask.Length == 0)
            {
                return text;
            }
            string characters = UnformatText(code, part, text);
            StringBuilder result = new StringBuilder();
            int next = 0;
            foreach (char place in mask)
            {
                if (next == characters.Length)
                {
                    break;
                }
                result.Append(place == '#' ? characters[next++] : place);
            }
            return result.ToString();
        }

        /// <summary>The text without the mask's separators.</summary>
        public string UnformatText(short code, short part, string text)
        {
            if (GetMask(code, part).Length == 0)
            {
                return text;
            }
            string separators = GetMask(code, 0).Replace("#", string.Empty);
            StringBuilder result = new StringBuilder();
            foreach (char c in text)
            {
                if (separators.IndexOf(c) < 0)
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }

        /// <summary>The length of a formatted code (0 without a mask).</summary>
        public int GetCustomLength(short code, short part)
        {
            return GetMask(code, part).Length;
        }

        private string GetMask(short code, short part)
        {
            if (m_masks == null)
            {
                Refresh();
            }
            string mask;
            if (!m_masks.TryGetValue(code, out mask))
            {
                return string.Empty;
            }
            return part == 0 ? mask : Regex.Split(mask, "[^#]+")[part - 1];
        }
    }
}
