/*
 * Wraps the C_Boss_16_B_Ear_01 component and exposes its only bound child, the image at index 0,
 * as m_n43 after construction.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_16_B_Ear_01 : GComponent
    {
        public GImage m_n43;
        public const string URL = "ui://rkteh6xhp9slb23r";

        public static UI_C_Boss_16_B_Ear_01 CreateInstance()
        {
            // The cast fails unless the package builds this item as UI_C_Boss_16_B_Ear_01.
            return (UI_C_Boss_16_B_Ear_01)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_B_Ear_01");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n43 = (GImage)GetChildAt(0);
        }
    }
}
