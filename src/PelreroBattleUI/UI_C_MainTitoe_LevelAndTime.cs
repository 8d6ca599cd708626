/*
 * Wraps the level-and-time panel of the title bar, caching one controller, two text fields and two
 * transitions by index in ConstructFromXML.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_MainTitoe_LevelAndTime : GComponent
    {
        public Controller m_State;
        public GTextField m_Text_NowLevel;
        public GTextField m_Text_Time;
        public Transition m_ShowLevel;
        public Transition m_ShowTime;
        public const string URL = "ui://rkteh6xht5q7b206";
        /// <summary>
        /// The component name passed here must match the package entry spelled
        /// C_MainTitoe_LevelAndTime, and the cast works only if the package builds this class for
        /// it.
        /// </summary>
        public static UI_C_MainTitoe_LevelAndTime CreateInstance()
        {
            return (UI_C_MainTitoe_LevelAndTime)UIPackage.CreateObject("PelreroBattleUI", "C_MainTitoe_LevelAndTime");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_State = GetControllerAt(0);
            m_Text_NowLevel = (GTextField)GetChildAt(0);
            m_Text_Time = (GTextField)GetChildAt(1);
            m_ShowLevel = GetTransitionAt(0);
            m_ShowTime = GetTransitionAt(1);
        }
    }
}
