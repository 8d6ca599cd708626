/*
 * Binds a button overlay's two graphs and four transitions to fields by index once FairyGUI builds
 * it from the package. It has no logic of its own, so other code must play m_Hide, m_Show, m_Over
 * or m_Up itself.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
    public class UI_C_Btn_ItemEquip_Over : GComponent
    {
        public GGraph m_Img_Size;
        public GGraph m_Img_BackGround;
        public Transition m_Hide;
        public Transition m_Show;
        public Transition m_Over;
        public Transition m_Up;
        public const string URL = "ui://jsuuai76bomrzb2w0";

        public static UI_C_Btn_ItemEquip_Over CreateInstance()
        {
            return (UI_C_Btn_ItemEquip_Over)UIPackage.CreateObject("PelreroUI", "C_Btn_ItemEquip_Over");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Indices follow the package layout, so reordering children there breaks these casts.
            this.m_Img_Size = (GGraph)this.GetChildAt(0);
            this.m_Img_BackGround = (GGraph)this.GetChildAt(1);
            this.m_Hide = this.GetTransitionAt(0);
            this.m_Show = this.GetTransitionAt(1);
            this.m_Over = this.GetTransitionAt(2);
            this.m_Up = this.GetTransitionAt(3);
        }
    }
}
