/*
 * Binds a FairyGUI component from the PelreroBattleUI package to typed fields for one image, one
 * graph and five transitions. Both the equipment item button and the turret item button embed it
 * as a child.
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
    public class UI_C_Window_Equipmengt_Item_Line : GComponent
    {
        public GImage m_n12;
        public GGraph m_n13;
        public Transition m_Show;
        public Transition m_Hide;
        public Transition m_Idle_Item;
        public Transition m_Idle;
        public Transition m_Init;
        public const string URL = "ui://rkteh6xhwdif1aw";

        public static UI_C_Window_Equipmengt_Item_Line CreateInstance()
        {
            return (UI_C_Window_Equipmengt_Item_Line)UIPackage.CreateObject("PelreroBattleUI", "C_Window_Equipmengt_Item_Line");
        }

        /// <summary>
        /// Children and transitions are fetched by position, so these indices must match the order
        /// in the package layout. If the layout is reordered, the casts throw.
        /// </summary>
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_n12 = (GImage)GetChildAt(0);
            m_n13 = (GGraph)GetChildAt(1);
            m_Show = GetTransitionAt(0);
            m_Hide = GetTransitionAt(1);
            m_Idle_Item = GetTransitionAt(2);
            m_Idle = GetTransitionAt(3);
            m_Init = GetTransitionAt(4);
        }
    }
}
