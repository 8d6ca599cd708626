/*
 * Defines the side panel, which holds six Bang items, a Show transition for each and one Idle
 * transition. All of them are fetched by position once the base class has parsed the XML. Child
 * indices 0 to 5 line up with Bang00 to Bang05, so reordering children in the editor changes which
 * item each field points at, or makes the cast throw.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_05_BackGround_L:GComponent
    {
        public UI_C_Elite_05_BackGround_Item_L m_Bang00;
        public UI_C_Elite_05_BackGround_Item_L m_Bang01;
        public UI_C_Elite_05_BackGround_Item_L m_Bang02;
        public UI_C_Elite_05_BackGround_Item_L m_Bang03;
        public UI_C_Elite_05_BackGround_Item_L m_Bang04;
        public UI_C_Elite_05_BackGround_Item_L m_Bang05;
        public Transition m_Show_03;
        public Transition m_Show_04;
        public Transition m_Show_05;
        public Transition m_Show_02;
        public Transition m_Show_01;
        public Transition m_Show_00;
        public Transition m_Idle;

        public const string URL = "ui://rkteh6xhixq0b2ds";

        public static UI_C_Elite_05_BackGround_L CreateInstance()
        {
            return (UI_C_Elite_05_BackGround_L)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_05_BackGround_L");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Bang00 = (UI_C_Elite_05_BackGround_Item_L)GetChildAt(0);
            m_Bang01 = (UI_C_Elite_05_BackGround_Item_L)GetChildAt(1);
            m_Bang02 = (UI_C_Elite_05_BackGround_Item_L)GetChildAt(2);
            m_Bang03 = (UI_C_Elite_05_BackGround_Item_L)GetChildAt(3);
            m_Bang04 = (UI_C_Elite_05_BackGround_Item_L)GetChildAt(4);
            m_Bang05 = (UI_C_Elite_05_BackGround_Item_L)GetChildAt(5);
            // Transition indices follow the order stored in the package, not the numeric suffix:
            // index 0 is Show_03 and index 5 is Show_00. Renumbering these lines to match their
            // suffixes would point each Show field at another item's animation.
            m_Show_03 = GetTransitionAt(0);
            m_Show_04 = GetTransitionAt(1);
            m_Show_05 = GetTransitionAt(2);
            m_Show_02 = GetTransitionAt(3);
            m_Show_01 = GetTransitionAt(4);
            m_Show_00 = GetTransitionAt(5);
            m_Idle = GetTransitionAt(6);
        }
    }
}
