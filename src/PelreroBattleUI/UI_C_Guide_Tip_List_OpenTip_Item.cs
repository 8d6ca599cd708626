using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    /// <summary>
    /// Wraps the C_Guide_Tip_List_OpenTip_Item component, storing its single image and its single
    /// transition by index.
    /// </summary>
    public class UI_C_Guide_Tip_List_OpenTip_Item : GComponent
    {
        public GImage m_n68;
        public Transition m_Idle_Item;
        public const string URL = "ui://rkteh6xhroijb2aw";

        public static UI_C_Guide_Tip_List_OpenTip_Item CreateInstance()
        {
            return (UI_C_Guide_Tip_List_OpenTip_Item)UIPackage.CreateObject("PelreroBattleUI", "C_Guide_Tip_List_OpenTip_Item");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n68 = (GImage)GetChildAt(0);
            // This transition belongs to each item, separate from the Idle transition on the
            // parent open tip.
            m_Idle_Item = GetTransitionAt(0);
        }
    }
}
