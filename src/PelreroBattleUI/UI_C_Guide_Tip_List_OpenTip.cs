/*
 * Binds the C_Guide_Tip_List_OpenTip component, which contains two items of the same item class
 * and one Idle transition. ConstructFromXML finds each part by position.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Guide_Tip_List_OpenTip : GComponent
    {
        public UI_C_Guide_Tip_List_OpenTip_Item m_n68;
        public UI_C_Guide_Tip_List_OpenTip_Item m_n70;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhroijb2ax";

        public static UI_C_Guide_Tip_List_OpenTip CreateInstance()
        {
            return (UI_C_Guide_Tip_List_OpenTip)UIPackage.CreateObject("PelreroBattleUI", "C_Guide_Tip_List_OpenTip");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children 0 and 1 are both UI_C_Guide_Tip_List_OpenTip_Item, each with its own
            // Idle_Item transition.
            m_n68 = (UI_C_Guide_Tip_List_OpenTip_Item)GetChildAt(0);
            m_n70 = (UI_C_Guide_Tip_List_OpenTip_Item)GetChildAt(1);
            m_Idle = GetTransitionAt(0);
        }
    }
}
