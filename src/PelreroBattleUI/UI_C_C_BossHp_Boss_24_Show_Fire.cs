/*
 * Wraps a FairyGUI component from the PelreroBattleUI package in a typed class. CreateInstance
 * asks UIPackage to build it by package and component name. ConstructFromXML lets the base build
 * the controller, children and transitions, then binds each one to a field by its index.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_C_BossHp_Boss_24_Show_Fire : GComponent
    {
        public Controller m_Type;
        public GImage m_n7;
        public GMovieClip m_n13;
        public GImage m_n6;
        public Transition m_Show;
        public Transition m_Hide;
        public const string URL = "ui://rkteh6xhhrflb1uu";

        public static UI_C_C_BossHp_Boss_24_Show_Fire CreateInstance()
        {
            return (UI_C_C_BossHp_Boss_24_Show_Fire) UIPackage.CreateObject("PelreroBattleUI", "C_C_BossHp_Boss_24_Show_Fire");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_Type = base.GetControllerAt(0);
            // Indices are positional, so a cast throws InvalidCastException if the object at that
            // slot in the package layout is not of the cast type.
            this.m_n7 = (GImage) base.GetChildAt(0);
            this.m_n13 = (GMovieClip) base.GetChildAt(1);
            this.m_n6 = (GImage) base.GetChildAt(2);
            this.m_Show = base.GetTransitionAt(0);
            this.m_Hide = base.GetTransitionAt(1);
        }
    }
}
