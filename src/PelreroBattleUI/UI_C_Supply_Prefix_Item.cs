/*
 * Binds the two children of the C_Supply_Prefix_Item package component, a graph and a text field,
 * by child position, and adds no behaviour.
 */
using FairyGUI;

namespace PelreroBattleUI
{
    public class UI_C_Supply_Prefix_Item : GComponent
    {
        public GGraph m_n17;
        public GTextField m_n18;
        public const string URL = "ui://rkteh6xhdfeheh";

        public static UI_C_Supply_Prefix_Item CreateInstance()
        {
            return (UI_C_Supply_Prefix_Item)UIPackage.CreateObject("PelreroBattleUI", "C_Supply_Prefix_Item");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            m_n17 = (GGraph)GetChildAt(0);
            m_n18 = (GTextField)GetChildAt(1);
        }
    }
}
