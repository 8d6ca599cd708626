/*
 * Wraps the C_Boss_16_C_Body_Down_01 component, which binds a single image found at child index 0
 * to m_n45 once ConstructFromXML has run.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_16_C_Body_Down_01 : GComponent
    {
        public GImage m_n45;
        public const string URL = "ui://rkteh6xhp9slb23w";

        public static UI_C_Boss_16_C_Body_Down_01 CreateInstance()
        {
            return (UI_C_Boss_16_C_Body_Down_01)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_C_Body_Down_01");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Throws InvalidCastException if child 0 is not an image.
            m_n45 = (GImage)GetChildAt(0);
        }
    }
}
