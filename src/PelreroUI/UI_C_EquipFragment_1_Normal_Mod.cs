/*
 * Binds the inner panel of the first layout's normal view. It holds the m_List_Equip list that the
 * parent fragment refills on every SetFragment. Children and transitions are resolved by position
 * once the base build has run.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
    public class UI_C_EquipFragment_1_Normal_Mod : GButton
    {
        public Controller m_button;
        public GGraph m_Size;
        public GImage m_n17;
        public GImage m_n16;
        public GList m_List_Equip;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_C;
        public Transition m_D;
        public const string URL = "ui://jsuuai7610nmzb2rx";

        public static UI_C_EquipFragment_1_Normal_Mod CreateInstance()
        {
            return (UI_C_EquipFragment_1_Normal_Mod)UIPackage.CreateObject("PelreroUI", "C_EquipFragment_1_Normal_Mod");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            m_Size = (GGraph)GetChildAt(0);
            m_n17 = (GImage)GetChildAt(1);
            m_n16 = (GImage)GetChildAt(2);
            // The parent fragment clears and fills this list, so child 3 must stay a GList.
            m_List_Equip = (GList)GetChildAt(3);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_C = GetTransitionAt(2);
            m_D = GetTransitionAt(3);
        }
    }
}
