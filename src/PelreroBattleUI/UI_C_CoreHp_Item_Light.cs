/*
 * Wraps the light element of a core HP item. It has one image, one graph and a show transition.
 * CreateInstance builds it through UIPackage, and ConstructFromXML binds the parts by index after
 * base construction.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_CoreHp_Item_Light : GComponent
    {
        public GImage m_Size;
        public GGraph m_n29;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhshzob2mn";

        public static UI_C_CoreHp_Item_Light CreateInstance()
        {
            return (UI_C_CoreHp_Item_Light) UIPackage.CreateObject("PelreroBattleUI", "C_CoreHp_Item_Light");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_Size = (GImage) base.GetChildAt(0);
            this.m_n29 = (GGraph) base.GetChildAt(1);
            this.m_Show = base.GetTransitionAt(0);
        }
    }
}
