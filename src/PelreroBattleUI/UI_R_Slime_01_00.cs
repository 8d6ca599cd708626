/*
 * Wraps a FairyGUI component whose only bound element is its first child image, held in m_n36.
 * CreateInstance builds it from the package, and ConstructFromXML assigns the field during that
 * build.
 */
namespace PelreroBattleUI
{
    public class UI_R_Slime_01_00 : FairyGUI.GComponent
    {
        public FairyGUI.GImage m_n36;

        public const string URL = "ui://rkteh6xhjtnwb29i";

        public static UI_R_Slime_01_00 CreateInstance()
        {
            return (UI_R_Slime_01_00)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "R_Slime_01_00");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_n36 = (FairyGUI.GImage)(this.GetChildAt(0));
        }
    }
}
