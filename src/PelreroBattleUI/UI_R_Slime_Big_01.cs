/*
 * Wraps a FairyGUI component whose only bound element is its first child image, held in m_n35.
 * CreateInstance builds it from the package, and ConstructFromXML assigns the field during that
 * build.
 */
namespace PelreroBattleUI
{
    public class UI_R_Slime_Big_01 : FairyGUI.GComponent
    {
        public FairyGUI.GImage m_n35;

        public const string URL = "ui://rkteh6xhjtnwb29f";

        public static UI_R_Slime_Big_01 CreateInstance()
        {
            return (UI_R_Slime_Big_01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "R_Slime_Big_01");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_n35 = (FairyGUI.GImage)(this.GetChildAt(0));
        }
    }
}
