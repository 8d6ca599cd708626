/*
 * Wraps the C_Boss_16_B_Body_Down_00 component, which binds a single image found at child index 0
 * to m_n46 once ConstructFromXML has run.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_16_B_Body_Down_00 : GComponent
    {
        public GImage m_n46;
        public const string URL = "ui://rkteh6xhp9slb23n";

        public static UI_C_Boss_16_B_Body_Down_00 CreateInstance()
        {
            return (UI_C_Boss_16_B_Body_Down_00)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_B_Body_Down_00");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Throws InvalidCastException if child 0 is not an image.
            m_n46 = (GImage)GetChildAt(0);
        }
    }
}
