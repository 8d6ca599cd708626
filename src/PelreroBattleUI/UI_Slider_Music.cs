/*
 * Binds a FairyGUI slider's three children by index: a graph, the m_bar graph and a
 * UI_Slider_Music_grip. CreateInstance builds it from the package, and ConstructFromXML reads the
 * children after the base slider setup. The grip cast needs a UI_Slider_Music_grip at index 2.
 */
namespace PelreroBattleUI
{
    public class UI_Slider_Music : FairyGUI.GSlider
    {
        public FairyGUI.GGraph m_n0;
        public FairyGUI.GGraph m_bar;
        public global::PelreroBattleUI.UI_Slider_Music_grip m_grip;
        public const string URL = "ui://rkteh6xhjw67zb2sd";
        public static UI_Slider_Music CreateInstance()
        {
            return (UI_Slider_Music)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "Slider_Music");
        }
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            m_n0 = (FairyGUI.GGraph)(this.GetChildAt(0));
            m_bar = (FairyGUI.GGraph)(this.GetChildAt(1));
            m_grip = (global::PelreroBattleUI.UI_Slider_Music_grip)(this.GetChildAt(2));
        }
    }
}
