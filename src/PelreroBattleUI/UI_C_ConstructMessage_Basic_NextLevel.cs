/*
 * Wraps a PelreroBattleUI panel made of a graph, a list and a tip text field, created through
 * UIPackage. ConstructFromXML binds each child by its position after the base has built them. A
 * change in child order in the package layout makes a cast here throw.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_ConstructMessage_Basic_NextLevel : GComponent
    {
        public GGraph m_Img_Line3;
        public GList m_n44;
        public GTextField m_Text_Tip;
        public const string URL = "ui://rkteh6xhj7k4b29v";

        public static UI_C_ConstructMessage_Basic_NextLevel CreateInstance()
        {
            return (UI_C_ConstructMessage_Basic_NextLevel) UIPackage.CreateObject("PelreroBattleUI", "C_ConstructMessage_Basic_NextLevel");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_Img_Line3 = (GGraph) base.GetChildAt(0);
            this.m_n44 = (GList) base.GetChildAt(1);
            this.m_Text_Tip = (GTextField) base.GetChildAt(2);
        }
    }
}
