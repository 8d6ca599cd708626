/*
 * Binds a FairyGUI button with one controller and four graph children, the last of them bound as
 * m_Touch. CreateInstance builds it from the package, and ConstructFromXML fills the fields by
 * index during that build, so a reordered package shifts which graph each field holds.
 */
namespace PelreroBattleUI
{
    public class UI_Slider_Music_grip : FairyGUI.GButton
    {
        public FairyGUI.Controller m_button;
        public FairyGUI.GGraph m_n0;
        public FairyGUI.GGraph m_n1;
        public FairyGUI.GGraph m_n2;
        public FairyGUI.GGraph m_Touch;
        public const string URL = "ui://rkteh6xhjw67zb2se";
        public static UI_Slider_Music_grip CreateInstance()
        {
            return (UI_Slider_Music_grip)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "Slider_Music_grip");
        }
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            m_button = this.GetControllerAt(0);
            m_n0 = (FairyGUI.GGraph)(this.GetChildAt(0));
            m_n1 = (FairyGUI.GGraph)(this.GetChildAt(1));
            m_n2 = (FairyGUI.GGraph)(this.GetChildAt(2));
            m_Touch = (FairyGUI.GGraph)(this.GetChildAt(3));
        }
    }
}
