// Stands in for I2 Localization's I2.Loc.LocalizationManager: the current language and the lookup
// of a term among that language's terms.
using System.Collections.Generic;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        /// <summary>
        /// Terms held per language, each keyed by term name. The game ships no term table, so
        /// none is held.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> languageTerms = new Dictionary<string, Dictionary<string, string>>();

        public static string CurrentLanguage { get; set; } = "English";

        /// <summary>
        /// Gives the term's translation in the current language, or null when that language
        /// doesn't hold the term. The right-to-left fix only applies to translations of a
        /// right-to-left language, and none is held.
        /// </summary>
        public static string GetTermTranslation(string Term, bool FixForRTL, int maxLineLengthForRTL)
        {
            Dictionary<string, string> terms;
            string translation;
            if (Term != null && CurrentLanguage != null
                && languageTerms.TryGetValue(CurrentLanguage, out terms)
                && terms.TryGetValue(Term, out translation))
            {
                return translation;
            }
            return null;
        }
    }
}
