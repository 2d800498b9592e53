// Stand-in for SmartLocalization, a third-party Unity asset: it reads the language files
// Resources/Localization/Language.<code>.resx beside the binaries; the languages supported are the files there.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SmartLocalization
{
    public class SmartCultureInfo
    {
        public string languageCode;

        public SmartCultureInfo(string languageCode)
        {
            this.languageCode = languageCode;
        }
    }

    public class LanguageManager
    {
        private static readonly string folder = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", "Localization");
        private Dictionary<string, string> texts = new Dictionary<string, string>();

        public static LanguageManager Instance { get; } = new LanguageManager();

        public string GetTextValue(string key)
        {
            return texts.TryGetValue(key, out string text) ? text : null;
        }

        public void ChangeLanguage(string languageCode)
        {
            texts = XDocument.Load(Path.Combine(folder, "Language." + languageCode + ".resx")).Root.Elements("data")
                .ToDictionary(d => (string)d.Attribute("name"), d => (string)d.Element("value"));
        }

        public void ChangeLanguage(SmartCultureInfo cultureInfo)
        {
            ChangeLanguage(cultureInfo.languageCode);
        }

        public SmartCultureInfo GetDeviceCultureIfSupported()
        {
            string code = GetSupportedSystemLanguageCode();
            return code == null ? null : new SmartCultureInfo(code);
        }

        // El idioma del dispositivo si hay archivo para el: primero el nombre completo (es-ES), luego las dos letras (es)
        public string GetSupportedSystemLanguageCode()
        {
            CultureInfo culture = CultureInfo.CurrentUICulture;
            return new[] { culture.Name, culture.TwoLetterISOLanguageName }
                .FirstOrDefault(code => File.Exists(Path.Combine(folder, "Language." + code + ".resx")));
        }
    }
}
