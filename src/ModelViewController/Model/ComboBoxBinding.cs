/*
 * Supplies the fixed list of languages offered in combo boxes: each Language value wraps one of
 * the name constants, and LanguageName exposes that name for display or binding.
 */
namespace Report.Code.ModelViewController.Model
{
    /// <summary>
    /// Language descriptions for combo box entries.
    /// </summary>
    public class ComboBoxBinding
    {
        /// <summary>
        /// Twelve entries, one per constant, in the same order as the constants are declared.
        /// </summary>
        public static Language[] Languages = new Language[]
                                                 {
                                                     new Language(Language.English),
                                                     new Language(Language.French),
                                                     new Language(Language.German),
                                                     new Language(Language.Spanish),
                                                     new Language(Language.Italian),
                                                     new Language(Language.Portugees),
                                                     new Language(Language.Japanese),
                                                     new Language(Language.Simplified_Chinese),
                                                     new Language(Language.Korean),
                                                     new Language(Language.Russian),
                                                     new Language(Language.Hungarian),
                                                     new Language(Language.Traditional_Chinese),
                                                 };

        #region Language

        /// <summary>
        /// Small value type that carries only a name. default(Language) leaves m_LanguageName null,
        /// so only instances built with a name, as in Languages, have a usable LanguageName.
        /// </summary>
        public struct Language
        {
            /// <summary>
            /// The strings are the display text; Simplified_Chinese and Traditional_Chinese map to
            /// names containing a space.
            /// </summary>
            public const string English = "English";
            public const string French = "French";
            public const string German = "German";
            public const string Spanish = "Spanish";
            public const string Italian = "Italian";
            public const string Portugees = "Portugees";
            public const string Japanese = "Japanese";
            public const string Simplified_Chinese = "Simplified Chinese";
            public const string Korean = "Korean";
            public const string Russian = "Russian";
            public const string Hungarian = "Hungarian";
            public const string Traditional_Chinese = "Traditional Chinese";



            private string m_LanguageName;

            public Language(string languageName)
            {
                m_LanguageName = languageName;
            }

            /// <summary>
            /// Read-only; it is set only through the constructor.
            /// </summary>
            public string LanguageName
            {
                get { return m_LanguageName; }
            }
        }
        #endregion
    }
}
