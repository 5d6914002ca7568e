// Stand-in for the maker's language manager (Garretor.Internationalization), which is not served
// anywhere: the current language and its change event, as the host program's language setting
// drives them.
using Garretor.Windows.Forms;
using System;
using System.Globalization;

namespace Garretor.Internationalization
{
    public static class GlobalInternationalizationManager
    {
        public static LanguageManager Language { get; } = new LanguageManager();
    }

    public class LanguageManager
    {
        /// <summary>
        /// Starts from the system's UI language; one without resources starts in Chinese, the
        /// designed language.
        /// </summary>
        private string _currentLanguage = CultureInfo.CurrentUICulture.Name.Replace('-', '_');

        public LanguageManager()
        {
            if (_currentLanguage.ToDesignedCultureInfoName() == "zh-CN") _currentLanguage = "zh_CN";
        }

        public event EventHandler<string> OnLanguageChanged;

        public string GetCurrentLanguage()
        {
            return _currentLanguage;
        }

        public void SetCurrentLanguage(string language)
        {
            _currentLanguage = language;
            OnLanguageChanged?.Invoke(this, language);
        }
    }
}
