/*
 * Binds one effect row of the plugin message: the m_State controller, the time and effect text
 * fields and two transitions, all looked up by index. UI_C_Level_Plugin_Message picks page 0 and
 * writes a duration for wave-timed effects, and picks page 1 otherwise.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
    public class UI_C_Level_Plugin_Message_Effect : GComponent
    {
        public Controller m_State;
        public GTextField m_Text_Time;
        public GTextField m_Text_Effect;
        public Transition m_Have;
        public Transition m_Null;
        public const string URL = "ui://jsuuai76k5ytb2mb";

        public static UI_C_Level_Plugin_Message_Effect CreateInstance()
        {
            return (UI_C_Level_Plugin_Message_Effect)UIPackage.CreateObject("PelreroUI", "C_Level_Plugin_Message_Effect");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_State = GetControllerAt(0);
            m_Text_Time = (GTextField)GetChildAt(0);
            m_Text_Effect = (GTextField)GetChildAt(1);
            m_Have = GetTransitionAt(0);
            m_Null = GetTransitionAt(1);
        }

    }
}
