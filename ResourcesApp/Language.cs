using System;

namespace ResourcesApp
{
    public class Language : IEquatable<Language>
    {
        public int LanguageID { get; set; }

        public string CultureCode { get; set; }

        public string LanguageName { get; set; }

        /// <summary>
        /// Two entries are equal when only their LanguageIDs match, so name and culture code are
        /// ignored; a null argument is never equal.
        /// </summary>
        public bool Equals(Language Language)
        {
            //Check whether the compared object is null.
            if (Object.ReferenceEquals(Language, null)) return false;

            //Check whether the compared object references to the same location.
            if (Object.ReferenceEquals(this, Language)) return true;

            //Check whether the language IDs are equal.
            return LanguageID.Equals(Language.LanguageID);
        }

        /// <summary>
        /// The display name is returned so lists and bound controls show it as text.
        /// </summary>
        public override string ToString()
        {
            return LanguageName;
        }
    }
}
