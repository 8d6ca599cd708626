/*
 * Wraps the fourth Elite01 tool graphic, made of four images and four transitions. CreateInstance
 * builds it through UIPackage, and ConstructFromXML binds each part by index once base
 * construction is done.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Elite01_Tool_04 : GComponent
    {
        public GImage m_n91;
        public GImage m_n92;
        public GImage m_n93;
        public GImage m_n94;
        public Transition m_Anim;
        public Transition m_Show;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public const string URL = "ui://rkteh6xhle405s";

        public static UI_C_Elite01_Tool_04 CreateInstance()
        {
            return (UI_C_Elite01_Tool_04) UIPackage.CreateObject("PelreroBattleUI", "C_Elite01_Tool_04");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n91 = (GImage) base.GetChildAt(0);
            this.m_n92 = (GImage) base.GetChildAt(1);
            this.m_n93 = (GImage) base.GetChildAt(2);
            this.m_n94 = (GImage) base.GetChildAt(3);
            this.m_Anim = base.GetTransitionAt(0);
            this.m_Show = base.GetTransitionAt(1);
            // Besides Anim and Show, this tool carries hover transitions at indices 2 and 3, which
            // the other Elite01 tools lack.
            this.m_UpToOver = base.GetTransitionAt(2);
            this.m_OverToUp = base.GetTransitionAt(3);
        }
    }
}
