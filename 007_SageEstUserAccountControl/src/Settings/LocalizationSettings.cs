using System.Globalization;
using Sage.EstUserAccountControl.Settings.ComCallableWrappers;

namespace Sage.EstUserAccountControl.Settings
{
    /// <summary>
    /// Computes the language id passed to the estimating executable, with a special case for
    /// English locales.
    /// </summary>
    public class LocalizationSettings : ILocalizationSettings
    {
        /// <summary>
        /// Singleton postion property.
        /// </summary>
        private static ILocalizationSettings m_settings = null;

        /// <summary>
        /// Convenience property to get a LocalizationSettings instance.
        /// </summary>
        public static ILocalizationSettings Settings
        {
            get
            {
                // Lazy singleton, created without a lock.
                if (m_settings == null)
                    m_settings = new LocalizationSettings();

                return m_settings;
            }
        }

        #region ILocalizationSettings Members

        /// <summary>
        /// Gets the primary charaster set computed from the user's current lcid.
        /// </summary>
        short ILocalizationSettings.GetLanguageId()
        {
            // Uses the standard MAKELANGID layout. US gives 0x0409 (1033), Australia 0x0C09 (3081)
            // and Canada 0x1009 (4105).
            ushort languageID = MakeLangID(m_languageEnglish, m_subLanguageEnglishUS);
            ushort languageIDAustralian = MakeLangID(m_languageEnglish, m_subLanguageEnglishAUS); ;
            ushort languageIDCanadian = MakeLangID(m_languageEnglish, m_subLanguageEnglishCAN); ;
            // The LCID is truncated to 16 bits. This drops the sort id and keeps only the language
            // id being compared.
            ushort languageCode = (ushort)CultureInfo.CurrentCulture.LCID;

            // check if the code page is Latin 1  and that DOS Compatibility is Off
            // The early versions of Estimating 32-bit prior to 9.8 used a Default Code Page that only
            // contained the characters (ASCII codes 32-127 and 160-255) - note there
            // was a hole in the first 32 characters in the alphabet.

            // This Code (given to me by our ERP group) detects if the Locale of
            // the machine is in the Default Code Page requested by Estimating and 
            // returns "0"  - so that the Estimating executable does Not
            // think that the OS is in a different code page.

            // This regression from the prior version was done due to the fact that
            // no European customers were buying Estimating. 

            if (languageCode == languageID
                || languageCode == languageIDAustralian
                || languageCode == languageIDCanadian)
            {
                // For these English locales, when DOS compatibility is on, 0 is returned.
                // Otherwise the LCID is passed through unchanged.
                if (EstimatingSettings.Settings.GetGeneralSettings().DOSCompatibility)
                {
                    // check if in default code page - return 0 to indicate not defined code page                        
                    languageCode = 0;
                }
                // else DOS Compatibility is off - so are in Default code page don't return anything else
                // this has the effect of setting the LCID to #=0
            }
            // The cast to short reinterprets the bits. Ids above 0x7FFF would come out negative.
            return (short)languageCode;
        }

        #endregion

        #region Private Methods and Data

        private const byte m_languageNeutral = 0x00;

        private const byte m_languageEnglish = 0x09;

        private const byte m_subLanguageEnglishUS = 0x01;

        private const byte m_subLanguageEnglishAUS = 0x03;

        private const byte m_subLanguageEnglishCAN = 0x04;

        internal static ushort MakeLangID(byte primaryLanguage, byte subLanguage)
        {
            // The sublanguage takes bits 10 and up, and the primary language takes the low 10
            // bits. For example, (0x01<<10)|0x09 = 0x0409.
            return (ushort)((subLanguage << 10) | primaryLanguage);
        }
        internal static byte PrimaryLangId(ushort languageId)
        {
            // Masks to the low 10 bits. The cast to byte then keeps only the low 8.
            return ((byte)((languageId) & 0x3ff));
        }
        internal static byte SubLangId(ushort languageId)
        {
            return ((byte)((languageId) >> 10));
        }

        #endregion // Private Methods and Data
    }
}
