/*
 * Binds the C_HighTower component: a loader for the tower picture, a compound button, a tip text
 * and two transitions, each looked up by position after the base build.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_HighTower : GComponent
    {
        public GLoader m_Loader_Tower;
        public UI_Btn_Recipe_Compound m_Btn_Compound;
        public GTextField m_Text_Tip;
        public Transition m_Cant;
        public Transition m_Can;
        public const string URL = "ui://rkteh6xhtmr3122";

        public static UI_C_HighTower CreateInstance()
        {
            return (UI_C_HighTower)UIPackage.CreateObject("PelreroBattleUI", "C_HighTower");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Loader_Tower = (GLoader)GetChildAt(0);
            // Child 1 must be created as UI_Btn_Recipe_Compound, or this cast throws.
            m_Btn_Compound = (UI_Btn_Recipe_Compound)GetChildAt(1);
            m_Text_Tip = (GTextField)GetChildAt(2);
            // Cant is transition 0 and Can is transition 1, so swapping them in the package would
            // swap their roles here.
            m_Cant = GetTransitionAt(0);
            m_Can = GetTransitionAt(1);
        }
    }
}
