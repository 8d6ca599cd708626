/*
 * Binds the equipment item button from the PelreroBattleUI package to typed fields: two
 * controllers, the icon loader, an embedded line component and seven transitions. The equipment
 * window sets the icon through m_Loader_Tower and marks selection through m_Type, using index 0
 * for unselected and 1 for selected.
 */
using FairyGUI;
using UnityEngine;
using Pelrero.TurretSystem;
using Utility;
using Pelrero;
using Pelrero.EquipmentSystem;
using Pelrero.GridSystem;

namespace PelreroBattleUI
{
    public class UI_C_Window_Equipment_Item : GButton
    {
        public Controller m_button;
        public Controller m_Type;
        public GGraph m_n13;
        public GImage m_Img_BackGround;
        public GGraph m_n9;
        public GLoader m_Loader_Tower;
        public UI_C_Window_Equipmengt_Item_Line m_n12;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public Transition m_Put;
        public Transition m_Null;
        public const string URL = "ui://rkteh6xhzl7v166";

        public static UI_C_Window_Equipment_Item CreateInstance()
        {
            return (UI_C_Window_Equipment_Item)UIPackage.CreateObject("PelreroBattleUI", "C_Window_Equipment_Item");
        }

        /// <summary>
        /// Controllers, children and transitions are bound by position, so each index must follow
        /// the package layout for its cast to succeed.
        /// </summary>
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            m_Type = GetControllerAt(1);
            m_n13 = (GGraph)GetChildAt(0);
            m_Img_BackGround = (GImage)GetChildAt(1);
            m_n9 = (GGraph)GetChildAt(2);
            m_Loader_Tower = (GLoader)GetChildAt(3);
            m_n12 = (UI_C_Window_Equipmengt_Item_Line)GetChildAt(4);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_OverToDown = GetTransitionAt(2);
            m_DownToOver = GetTransitionAt(3);
            m_DownToUp = GetTransitionAt(4);
            m_Put = GetTransitionAt(5);
            m_Null = GetTransitionAt(6);
        }
    }
}
