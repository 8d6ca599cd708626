/*
 * Binds a recipe base item: a size controller, an icon loader, a name field and six transitions,
 * all fetched by index in the published layout. The class holds no logic of its own, so callers
 * pick the controller page and play transitions themselves. Reordering children, controllers or
 * transitions in the editor shifts these bindings or makes the casts throw.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero;

namespace PelreroUI
{
    public class UI_C_Level_Recipe_Item_BaseItem : GComponent
    {
        public Controller m_Size;
        public GLoader m_Loader_Icon;
        public GTextField m_Text_Name;
        public Transition m_Up;
        public Transition m_Over;
        public Transition m_Ban;
        public Transition m_Size3;
        public Transition m_Size2;
        public Transition m_Size4;
        public const string URL = "ui://jsuuai76r3fe7f";

        public static UI_C_Level_Recipe_Item_BaseItem CreateInstance()
        {
            return (UI_C_Level_Recipe_Item_BaseItem)UIPackage.CreateObject("PelreroUI", "C_Level_Recipe_Item_BaseItem");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_Size = GetControllerAt(0);
            m_Loader_Icon = (GLoader)GetChildAt(0);
            m_Text_Name = (GTextField)GetChildAt(1);
            m_Up = GetTransitionAt(0);
            m_Over = GetTransitionAt(1);
            m_Ban = GetTransitionAt(2);
            m_Size3 = GetTransitionAt(3);
            m_Size2 = GetTransitionAt(4);
            m_Size4 = GetTransitionAt(5);
        }
    }
}
