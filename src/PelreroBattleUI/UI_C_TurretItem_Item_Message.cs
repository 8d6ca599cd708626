/*
 * Binds the turret info block used by the turret panel: a type controller, tip and stats text
 * fields, a bullet-effect list and the transitions that switch between the base and bullet views.
 * The turret panel writes its stat variables into m_Text_BaseMessage, m_Text_BulletMessage and
 * m_Text_BaseMessage_Acid.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_TurretItem_Item_Message : GComponent
    {
        public Controller m_Type;
        public GGraph m_n6;
        public GTextField m_Text_Tip_2;
        public GTextField m_Text_BulletMessage;
        public GList m_List_BulletsEffect;
        public GTextField m_Text_Tip;
        public GTextField m_Text_BaseMessage;
        public GTextField m_Text_Tip_3;
        public GTextField m_Text_BaseMessage_Acid;
        public Transition m_BaceMessage;
        public Transition m_BulletMessage;
        public Transition m_Show;
        public Transition m_Hide;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public const string URL = "ui://rkteh6xhfmxyjp";

        public static UI_C_TurretItem_Item_Message CreateInstance()
        {
            return (UI_C_TurretItem_Item_Message)UIPackage.CreateObject("PelreroBattleUI", "C_TurretItem_Item_Message");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The controller, the eight children and the six transitions are each read by index,
            // so their package order must match these assignments.
            m_Type = GetControllerAt(0);
            m_n6 = (GGraph)GetChildAt(0);
            m_Text_Tip_2 = (GTextField)GetChildAt(1);
            m_Text_BulletMessage = (GTextField)GetChildAt(2);
            m_List_BulletsEffect = (GList)GetChildAt(3);
            m_Text_Tip = (GTextField)GetChildAt(4);
            m_Text_BaseMessage = (GTextField)GetChildAt(5);
            m_Text_Tip_3 = (GTextField)GetChildAt(6);
            // The turret panel toggles this acid line's visibility depending on whether the
            // turret's acid damage is zero.
            m_Text_BaseMessage_Acid = (GTextField)GetChildAt(7);
            m_BaceMessage = GetTransitionAt(0);
            m_BulletMessage = GetTransitionAt(1);
            m_Show = GetTransitionAt(2);
            m_Hide = GetTransitionAt(3);
            m_UpToOver = GetTransitionAt(4);
            m_OverToUp = GetTransitionAt(5);
        }
    }
}
