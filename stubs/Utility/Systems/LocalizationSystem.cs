// Replacement of the in-house Utility framework (not available), written from this game's callers: localized texts.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using Utility.SettingSystem;

namespace Utility.GameSystem.LocalizationSystem
{
    // Texts per language, by category (e.g. "Turret"), key (the row) and field (the column, e.g. "Name"): one table per language,
    // resources/Texts/<language>.json, {category: {key: {field: text}}}.
    public static class LocalizationCenter
    {
        private static readonly Dictionary<string, JObject> s_tables = new Dictionary<string, JObject>();

        // A language name as in UnityEngine.SystemLanguage, e.g. "Chinese", "English".
        public static string CurrentLanguage { get; set; } = "Chinese";

        // The text in the current language; the field's name when the table has no such row (the game tests a tooltip's
        // title against "Title" to know there is none); empty for a field the row leaves blank (the game skips the empty
        // ones of a row's numbered effects and features).
        public static string GetText(string category, string key, string field) =>
            Table(CurrentLanguage)[category]?[key ?? ""] is JObject row ? (string)row[field] ?? "" : field;

        private static JObject Table(string language)
        {
            if (!s_tables.TryGetValue(language, out var table))
            {
                var file = Path.Combine(Path.GetDirectoryName(SettingFiles.FindFolder() ?? "."), "Texts", language + ".json");
                s_tables[language] = table = File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject();
            }
            return table;
        }
    }
}
