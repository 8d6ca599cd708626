/*
 * Wraps the C_Boss_16_XueChao_Down component: eight images and the transitions m_Show and m_Idle,
 * bound by position in ConstructFromXML. The field names do not track indices; m_n6, which has the
 * lowest number, is the last child, at index 7.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_16_XueChao_Down : GComponent
    {
        public GImage m_n44;
        public GImage m_n65;
        public GImage m_n66;
        public GImage m_n67;
        public GImage m_n68;
        public GImage m_n69;
        public GImage m_n70;
        public GImage m_n6;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhp9slb233";

        public static UI_C_Boss_16_XueChao_Down CreateInstance()
        {
            return (UI_C_Boss_16_XueChao_Down)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_XueChao_Down");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n44 = (GImage)GetChildAt(0);
            // m_n65 to m_n70 take indices 1 to 6, so each index is the name number minus 64.
            m_n65 = (GImage)GetChildAt(1);
            m_n66 = (GImage)GetChildAt(2);
            m_n67 = (GImage)GetChildAt(3);
            m_n68 = (GImage)GetChildAt(4);
            m_n69 = (GImage)GetChildAt(5);
            m_n70 = (GImage)GetChildAt(6);
            m_n6 = (GImage)GetChildAt(7);
            // Transition 0 is m_Show and transition 1 is m_Idle.
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
