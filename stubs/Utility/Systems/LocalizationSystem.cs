// Replacement of the in-house Utility framework (not available), written from this game's callers: localized texts.
using System.Collections.Generic;

namespace Utility.GameSystem.LocalizationSystem
{
    // Texts per language, in tables (category, e.g. "Turret") of rows (key) and columns (field, e.g. "Name").
    public static class LocalizationCenter
    {
        private static readonly Dictionary<(string language, string category, string key, string field), string> s_texts =
            new Dictionary<(string, string, string, string), string>();

        // A language name as in UnityEngine.SystemLanguage, e.g. "Chinese", "English".
        public static string CurrentLanguage { get; set; } = "Chinese";

        public static void SetText(string language, string category, string key, string field, string text) =>
            s_texts[(language, category, key, field)] = text;

        // The text in the current language; "category.key.field" when there is none.
        public static string GetText(string category, string key, string field) =>
            s_texts.TryGetValue((CurrentLanguage, category, key, field), out var text) ? text : $"{category}.{key}.{field}";
    }
}
