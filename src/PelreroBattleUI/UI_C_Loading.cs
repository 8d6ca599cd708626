/*
 * Wraps the loading component of the PelreroBattleUI package. CreateInstance asks the package to
 * build it. ConstructFromXML then caches a loader, an image, eight item subcomponents and three
 * transitions by index, so each field depends on the child and transition order stored in the
 * package layout.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Loading : GComponent
    {
        public GLoader m_Loader_Loading;
        public GImage m_n1;
        public UI_C_Loading_Item m_n3;
        public UI_C_Loading_Item m_n8;
        public UI_C_Loading_Item m_n9;
        public UI_C_Loading_Item m_n10;
        public UI_C_Loading_Item m_n11;
        public UI_C_Loading_Item m_n12;
        public UI_C_Loading_Item m_n13;
        public UI_C_Loading_Item m_n14;
        public Transition m_BackGround_0;
        public Transition m_BackGround_1;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhcbxqb29k";

        public static UI_C_Loading CreateInstance()
        {
            return (UI_C_Loading)UIPackage.CreateObject("PelreroBattleUI", "C_Loading");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Loader_Loading = (GLoader)GetChildAt(0);
            m_n1 = (GImage)GetChildAt(1);
            // Children 2 through 9 must each be built as UI_C_Loading_Item; if the layout puts
            // another type at any of these indices, the cast throws InvalidCastException.
            m_n3 = (UI_C_Loading_Item)GetChildAt(2);
            m_n8 = (UI_C_Loading_Item)GetChildAt(3);
            m_n9 = (UI_C_Loading_Item)GetChildAt(4);
            m_n10 = (UI_C_Loading_Item)GetChildAt(5);
            m_n11 = (UI_C_Loading_Item)GetChildAt(6);
            m_n12 = (UI_C_Loading_Item)GetChildAt(7);
            m_n13 = (UI_C_Loading_Item)GetChildAt(8);
            m_n14 = (UI_C_Loading_Item)GetChildAt(9);
            m_BackGround_0 = GetTransitionAt(0);
            m_BackGround_1 = GetTransitionAt(1);
            m_Idle = GetTransitionAt(2);
        }
    }
}
