/*
 * Wraps a FairyGUI component whose only bound element, m_Slime_Big, is its first child image.
 * CreateInstance builds it from the package, and ConstructFromXML assigns the field during that
 * build.
 */
namespace PelreroBattleUI
{
    public class UI_L_Slime_Big_00 : FairyGUI.GComponent
    {
        public FairyGUI.GImage m_Slime_Big;

        public const string URL = "ui://rkteh6xhjtnwb29b";

        public static UI_L_Slime_Big_00 CreateInstance()
        {
            return (UI_L_Slime_Big_00)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "L_Slime_Big_00");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_Slime_Big = (FairyGUI.GImage)(this.GetChildAt(0));
        }
    }
}
