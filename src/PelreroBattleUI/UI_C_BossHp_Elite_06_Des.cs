/*
 * Binds the description box of the Elite_06 boss panel: an image plus the text field that
 * UI_C_BossHp_Elite_06 fills with localized text and a font.
 */
using Utility.GameSystem.LocalizationSystem;
using FairyGUI;
using UnityEngine;


namespace PelreroBattleUI
{
    public class UI_C_BossHp_Elite_06_Des : GComponent
    {
        public GImage m_n66;
        public GTextField m_Text_Des;
        public const string URL = "ui://rkteh6xhk0zfb2r5";

        public static UI_C_BossHp_Elite_06_Des CreateInstance()
        {
            return (UI_C_BossHp_Elite_06_Des)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_06_Des");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // The base call builds the children, so GetChildAt is valid only after it; the indices
            // follow the component's child order.
            base.ConstructFromXML(xml);
            m_n66 = (GImage)GetChildAt(0);
            m_Text_Des = (GTextField)GetChildAt(1);
        }
    }
}
