/*
 * Wraps the C_Boss_16_JiXielan component and exposes its only bound child, the image at index 0,
 * as m_n19 after construction.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_16_JiXielan : GComponent
    {
        public GImage m_n19;
        public const string URL = "ui://rkteh6xhp9slb23z";

        public static UI_C_Boss_16_JiXielan CreateInstance()
        {
            // The item name passed here is case-sensitive and must match the package entry
            // exactly.
            return (UI_C_Boss_16_JiXielan)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_JiXielan");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n19 = (GImage)GetChildAt(0);
        }
    }
}
