// Replacement of the in-house Utility framework (not available), written from this game's callers: localized texts.
namespace Utility.GameSystem.LocalizationSystem
{
    // Texts per language, by category (e.g. "Turret"), key (the row) and field (the column, e.g. "Name").
    public static class LocalizationCenter
    {
        // A language name as in UnityEngine.SystemLanguage, e.g. "Chinese", "English".
        public static string CurrentLanguage { get; set; } = "Chinese";

        // The text in the current language: no text tables are loaded, so "category.key.field".
        public static string GetText(string category, string key, string field) => $"{category}.{key}.{field}";
    }
}
