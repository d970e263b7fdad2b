// Stand-in for the application's localizer (Common.Localizer): texts come from Translations/<culture>.json
// beside the program (none ship here, so each key reads as itself); the culture the user picks is saved
// and taken up at the next start.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace Common.Localizer
{
    public class Translator
    {
        private static readonly string TranslationsFolder = Path.Combine(AppContext.BaseDirectory, "Translations");

        private static readonly string SavedCultureFile = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Sydalin", "culture.txt");

        private readonly Dictionary<string, Dictionary<string, string>> _texts;
        private readonly CultureInfo _currentCulture;

        private Translator()
        {
            _texts = Directory.Exists(TranslationsFolder)
                ? Directory.GetFiles(TranslationsFolder, "*.json").ToDictionary(
                    Path.GetFileNameWithoutExtension,
                    file => JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)))
                : new Dictionary<string, Dictionary<string, string>>();
            _currentCulture = File.Exists(SavedCultureFile)
                ? new CultureInfo(File.ReadAllText(SavedCultureFile).Trim())
                : CultureInfo.CurrentUICulture;
        }

        public static Translator Instance { get; } = new Translator();

        public bool IsMultipleTranslationsAllowed => _texts.Count > 1;

        public CultureInfo GetCurrentCulture() => _currentCulture;

        public IEnumerable<CultureInfo> GetCultureInfos() => _texts.Keys.Select(name => new CultureInfo(name));

        public void SaveCulture(CultureInfo culture)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SavedCultureFile));
            File.WriteAllText(SavedCultureFile, culture.Name);
        }

        /// <summary>
        /// The current culture's text for the key, or the key where there is none.
        /// </summary>
        public string Translate(string key)
        {
            return _texts.TryGetValue(_currentCulture.Name, out var texts) && texts.TryGetValue(key, out var text) ? text : key;
        }
    }
}

namespace Common.Localizer.Helpers
{
    /// <summary>
    /// Translation for code (a plain static class, so that it loads without WPF).
    /// </summary>
    public static class TranslatorExtension
    {
        public static string Translate(string key) => Translator.Instance.Translate(key);
    }

    public static class StringExtensions
    {
        public static string Translate(this string key) => Translator.Instance.Translate(key);

        public static string ToFirstLetterUppercaseString(this string text)
        {
            return string.IsNullOrEmpty(text) ? text : char.ToUpper(text[0], CultureInfo.CurrentCulture) + text.Substring(1);
        }
    }
}
