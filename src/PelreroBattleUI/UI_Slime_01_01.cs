/*
 * Wraps a FairyGUI component whose only bound element, m_Slime_01, is its first child image.
 * CreateInstance builds it from the package, and ConstructFromXML assigns the field during that
 * build.
 */
namespace PelreroBattleUI
{
    public class UI_Slime_01_01 : FairyGUI.GComponent
    {
        public FairyGUI.GImage m_Slime_01;

        public const string URL = "ui://rkteh6xhjtnwb29e";

        public static UI_Slime_01_01 CreateInstance()
        {
            return (UI_Slime_01_01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "Slime_01_01");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_Slime_01 = (FairyGUI.GImage)(this.GetChildAt(0));
        }
    }
}
