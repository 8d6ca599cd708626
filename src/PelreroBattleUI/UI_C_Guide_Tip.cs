/*
 * Binds the C_Guide_Tip component, one line in the guide tip list, with a background image and a
 * text field found by position.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Guide_Tip : GComponent
    {
        public GImage m_Background;
        public GTextField m_Text_Tip;
        public const string URL = "ui://rkteh6xhfwf1b227";

        public static UI_C_Guide_Tip CreateInstance()
        {
            return (UI_C_Guide_Tip)UIPackage.CreateObject("PelreroBattleUI", "C_Guide_Tip");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Background = (GImage)GetChildAt(0);
            m_Text_Tip = (GTextField)GetChildAt(1);
        }

        /// <summary>
        /// UI_C_Guide calls this on each pooled tip, so a reused item gets its old text replaced.
        /// </summary>
        public void SetText(string text)
        {
            m_Text_Tip.text = text;
        }
    }
}
