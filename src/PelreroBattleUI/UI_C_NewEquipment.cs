/*
 * A component with a graph, an image loader and a show transition, bound by index in
 * ConstructFromXML. Those indices must keep matching the component's layout, and loading content
 * and playing the transition are left to callers.
 */
using FairyGUI;

/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

namespace PelreroBattleUI
{
    public class UI_C_NewEquipment : GComponent
    {
        public GGraph m_TaskBar;
        public GLoader m_Loader_NewEquipment;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhuegab26r";

        public static UI_C_NewEquipment CreateInstance()
        {
            return (UI_C_NewEquipment)UIPackage.CreateObject("PelreroBattleUI", "C_NewEquipment");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_TaskBar = (GGraph)GetChildAt(0);
            m_Loader_NewEquipment = (GLoader)GetChildAt(1);
            m_Show = GetTransitionAt(0);
        }
    }
}
