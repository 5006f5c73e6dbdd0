/*
 * EAPLanguage pairs a display name with a CultureInfo, and the EAPLangManager singleton looks
 * texts up by key in the Strings resource for the culture last passed to setCulture.
 * CurrentLanguage is stored apart from that culture, so setting it does not change lookups.
 */
using System.Globalization;
using System.Resources;

namespace com.zentevik.velvatix.eap.EAPCommon
{
    /// <summary>
    /// A language the texts can be shown in, with its culture.
    /// </summary>
    public class EAPLanguage
    {
        private readonly string _name;
        private readonly CultureInfo _culture;

        public EAPLanguage(string name, string cultureName)
        {
            _name = name;
            // An unknown culture name throws CultureNotFoundException here.
            _culture = new CultureInfo(cultureName);
        }

        public string Name
        {
            get { return _name; }
        }

        public CultureInfo Culture
        {
            get { return _culture; }
        }
    }

    /// <summary>
    /// Reads the user interface texts from the Strings resource of this library.
    /// </summary>
    public sealed class EAPLangManager
    {
        private static readonly EAPLangManager instance = new EAPLangManager();
        /// <summary>
        /// CurrentLanguage starts as en-US, but lookups use the invariant culture, and so the
        /// neutral resources, until setCulture is called.
        /// </summary>
        private static EAPLanguage currentLanguage = new EAPLanguage("English", "en-US");

        private readonly ResourceManager _rm = new ResourceManager(
            "com.zentevik.velvatix.eap.EAPCommon.Strings", typeof(EAPLangManager).Assembly);
        private CultureInfo _culture = CultureInfo.InvariantCulture;

        private EAPLangManager()
        {
        }

        public static EAPLangManager Instance
        {
            get { return instance; }
        }

        public static EAPLanguage CurrentLanguage
        {
            get { return currentLanguage; }
            set { currentLanguage = value; }
        }

        public void setCulture(EAPLanguage language)
        {
            _culture = language.Culture;
        }

        public string getString(string key)
        {
            // ResourceManager falls back from the culture to its parent and then to the neutral
            // resources, and it gives null when no level holds the key.
            return _rm.GetString(key, _culture);
        }
    }
}
