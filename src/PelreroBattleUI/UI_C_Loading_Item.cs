/*
 * Wraps one loading item component, caching its single shape child and its first transition by
 * index once the base class has built its children from the package layout.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Loading_Item : GComponent
    {
        public GGraph m_n3;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhcbxqb29l";

        public static UI_C_Loading_Item CreateInstance()
        {
            return (UI_C_Loading_Item)UIPackage.CreateObject("PelreroBattleUI", "C_Loading_Item");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n3 = (GGraph)GetChildAt(0);
            m_Show = GetTransitionAt(0);
        }
    }
}
