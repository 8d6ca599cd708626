/*
 * Wraps the portal panel component, which holds a graph, a list and a tip text field.
 * CreateInstance builds it from the PelreroBattleUI package. ConstructFromXML binds the three
 * children by index, in the same order as the layout, after base construction.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_ConstructMessage_Portal : GComponent
    {
        public GGraph m_Img_Line3;
        public GList m_n37;
        public GTextField m_Text_Tip;
        public const string URL = "ui://rkteh6xhnb4vb292";

        public static UI_C_ConstructMessage_Portal CreateInstance()
        {
            return (UI_C_ConstructMessage_Portal) UIPackage.CreateObject("PelreroBattleUI", "C_ConstructMessage_Portal");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_Img_Line3 = (GGraph) base.GetChildAt(0);
            this.m_n37 = (GList) base.GetChildAt(1);
            this.m_Text_Tip = (GTextField) base.GetChildAt(2);
        }
    }
}
