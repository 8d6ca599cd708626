/*
 * Wraps the C_Guide_Task component and exposes its single text field, which UI_C_Guide uses for
 * the main task text.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Guide_Task : GComponent
    {
        public GTextField m_Text_Tip;
        public const string URL = "ui://rkteh6xhfwf1b226";

        public static UI_C_Guide_Task CreateInstance()
        {
            return (UI_C_Guide_Task)UIPackage.CreateObject("PelreroBattleUI", "C_Guide_Task");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // UI_C_Guide sets this field's text and fills its pathLength variable, so it must stay
            // child 0.
            m_Text_Tip = (GTextField)GetChildAt(0);
        }
    }
}
