/*
 * Wraps a FairyGUI component whose only bound element, m_Slime_01_Shadow, is its first child
 * image. CreateInstance builds it from the package, and ConstructFromXML assigns the field during
 * that build.
 */
namespace PelreroBattleUI
{
    public class UI_Slime_01_00 : FairyGUI.GComponent
    {
        public FairyGUI.GImage m_Slime_01_Shadow;

        public const string URL = "ui://rkteh6xhjtnwb29d";

        public static UI_Slime_01_00 CreateInstance()
        {
            return (UI_Slime_01_00)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "Slime_01_00");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_Slime_01_Shadow = (FairyGUI.GImage)(this.GetChildAt(0));
        }
    }
}
