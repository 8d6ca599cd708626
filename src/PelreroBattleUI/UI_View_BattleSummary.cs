/*
 * Binds the summary view's FairyGUI package layout to typed fields. ConstructFromXML runs when the
 * component is built from its package data; after the base build, it looks up each child, the
 * m_Type controller and each transition by position and stores it. The Logic part of this class
 * then works only through these fields. CreateInstance builds the component from the package by
 * package and component name.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public partial class UI_View_BattleSummary : GComponent
    {
        public Controller m_Type;
        public GImage m_n32;
        public GImage m_n33;
        public GImage m_n36;
        public UI_C_Settlement_Awake_Pass m_n35;
        public GTextField m_n47;
        public GGraph m_n48;
        public GTextField m_n49;
        public GImage m_n51;
        public GImage m_n52;
        public GImage m_n53;
        public GImage m_n54;
        public GTextField m_n60;
        public GTextField m_Text_Difficulty;
        public GTextField m_Text_Difficulty_Value;
        public GTextField m_Text_Level;
        public GTextField m_Text_Level_Value;
        public GImage m_n58;
        public GImage m_n57;
        public UI_C_Settlement_Tem m_List_Temp;
        public GTextField m_Text_Award;
        public UI_View_BattleSummary_Tip m_n69;
        public UI_View_BattleSummary_Tip m_n70;
        public UI_C_Settlement_Endless m_List_Endless;
        public Transition m_Idle;
        public Transition m_Victory;
        public Transition m_Defeated;
        public Transition m_Show_0;
        public Transition m_Show_1;
        public Transition m_Show_2;
        public Transition m_Show_3;
        public Transition m_Show_4;
        public Transition m_Show_6;
        public Transition m_Idle_Item;
        public Transition m_Init;
        public Transition m_TextIdle;
        public Transition m_Show_5;
        /// <summary>
        /// Package resource address used to refer to this component.
        /// </summary>
        public const string URL = "ui://rkteh6xhghbhb1yg";

        /// <summary>
        /// The cast succeeds only if this class is registered as the component's extension with
        /// FairyGUI's UIObjectFactory. Otherwise CreateObject returns a plain GComponent and the
        /// cast throws.
        /// </summary>
        public static UI_View_BattleSummary CreateInstance()
        {
            return (UI_View_BattleSummary)UIPackage.CreateObject("PelreroBattleUI", "View_BattleSummary");
        }

        /// <summary>
        /// The indexes follow the child and transition order in the package layout, not the field
        /// names: m_Show_6 is transition 8 and m_Show_5 is transition 12. Each cast throws if the
        /// child at that index has another type, so reordering children in the layout needs
        /// matching changes here.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            // The base build must run first because it creates the children and transitions that
            // the lookups below read.
            base.ConstructFromXML(xml);

            m_Type = GetControllerAt(0);
            m_n32 = (GImage)GetChildAt(0);
            m_n33 = (GImage)GetChildAt(1);
            m_n36 = (GImage)GetChildAt(2);
            m_n35 = (UI_C_Settlement_Awake_Pass)GetChildAt(3);
            m_n47 = (GTextField)GetChildAt(4);
            m_n48 = (GGraph)GetChildAt(5);
            m_n49 = (GTextField)GetChildAt(6);
            m_n51 = (GImage)GetChildAt(7);
            m_n52 = (GImage)GetChildAt(8);
            m_n53 = (GImage)GetChildAt(9);
            m_n54 = (GImage)GetChildAt(10);
            m_n60 = (GTextField)GetChildAt(11);
            m_Text_Difficulty = (GTextField)GetChildAt(12);
            m_Text_Difficulty_Value = (GTextField)GetChildAt(13);
            m_Text_Level = (GTextField)GetChildAt(14);
            m_Text_Level_Value = (GTextField)GetChildAt(15);
            m_n58 = (GImage)GetChildAt(16);
            m_n57 = (GImage)GetChildAt(17);
            m_List_Temp = (UI_C_Settlement_Tem)GetChildAt(18);
            m_Text_Award = (GTextField)GetChildAt(19);
            m_n69 = (UI_View_BattleSummary_Tip)GetChildAt(20);
            m_n70 = (UI_View_BattleSummary_Tip)GetChildAt(21);
            m_List_Endless = (UI_C_Settlement_Endless)GetChildAt(22);
            m_Idle = GetTransitionAt(0);
            m_Victory = GetTransitionAt(1);
            m_Defeated = GetTransitionAt(2);
            m_Show_0 = GetTransitionAt(3);
            m_Show_1 = GetTransitionAt(4);
            m_Show_2 = GetTransitionAt(5);
            m_Show_3 = GetTransitionAt(6);
            m_Show_4 = GetTransitionAt(7);
            m_Show_6 = GetTransitionAt(8);
            m_Idle_Item = GetTransitionAt(9);
            m_Init = GetTransitionAt(10);
            m_TextIdle = GetTransitionAt(11);
            m_Show_5 = GetTransitionAt(12);
        }
    }
}
