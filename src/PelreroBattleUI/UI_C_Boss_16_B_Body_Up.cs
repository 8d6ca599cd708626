/*
 * Wraps the C_Boss_16_B_Body_Up component and exposes its only bound child, the image at index 0,
 * as m_n41 after construction.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_16_B_Body_Up : GComponent
    {
        public GImage m_n41;
        public const string URL = "ui://rkteh6xhp9slb23p";

        public static UI_C_Boss_16_B_Body_Up CreateInstance()
        {
            // The cast fails unless the package builds this item as UI_C_Boss_16_B_Body_Up.
            return (UI_C_Boss_16_B_Body_Up)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_B_Body_Up");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n41 = (GImage)GetChildAt(0);
        }
    }
}
