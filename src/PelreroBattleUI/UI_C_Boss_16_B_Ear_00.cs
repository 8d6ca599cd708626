/*
 * Wraps the C_Boss_16_B_Ear_00 component and exposes its only bound child, the image at index 0,
 * as m_n42 after construction.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_16_B_Ear_00 : GComponent
    {
        public GImage m_n42;
        public const string URL = "ui://rkteh6xhp9slb23q";

        public static UI_C_Boss_16_B_Ear_00 CreateInstance()
        {
            // The cast fails unless the package builds this item as UI_C_Boss_16_B_Ear_00.
            return (UI_C_Boss_16_B_Ear_00)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_B_Ear_00");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n42 = (GImage)GetChildAt(0);
        }
    }
}
