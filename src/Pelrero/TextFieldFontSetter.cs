/*
 * Sets a FairyGUI text field's font by the current language: Chinese gets one font, and English or
 * any other language gets the other.
 */
namespace Pelrero
{
    using FairyGUI;
    using UnityEngine;
    using Utility.GameSystem.LocalizationSystem;

    public static class TextFieldFontSetter
    {
        /// <summary>
        /// These names are written into TextFormat.font, so they have to match font names FairyGUI
        /// can resolve.
        /// </summary>
        private const string font_CHN = "优设标题黑_猫啃网";
        private const string font_ENG = "站酷庆科黄油体";

        private static string Language => LocalizationCenter.CurrentLanguage;

        public static void SetFont(GTextField textField)
        {
            var format = textField.textFormat;
            switch (Language)
            {
                case "Chinese":
                    format.font = font_CHN;
                    break;
                case "English":
                    format.font = font_ENG;
                    break;
                default:
                    format.font = font_ENG;
                    break;
            }

            // The format is assigned back through the textFormat setter after the font change.
            textField.textFormat = format;
        }
    }
}
