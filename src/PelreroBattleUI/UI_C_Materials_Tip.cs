/*
 * A small tip component whose two graphs and one text field are bound by child index in
 * ConstructFromXML. That order must match the component's layout, and their content is set by
 * callers.
 */
using FairyGUI;

/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

namespace PelreroBattleUI
{
    public class UI_C_Materials_Tip : GComponent
    {
        public GGraph m_n6;
        public GGraph m_n7;
        public GTextField m_n8;
        public const string URL = "ui://rkteh6xhtmr3128";

        public static UI_C_Materials_Tip CreateInstance()
        {
            return (UI_C_Materials_Tip)UIPackage.CreateObject("PelreroBattleUI", "C_Materials_Tip");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_n6 = (GGraph)GetChildAt(0);
            m_n7 = (GGraph)GetChildAt(1);
            m_n8 = (GTextField)GetChildAt(2);
        }
    }
}
