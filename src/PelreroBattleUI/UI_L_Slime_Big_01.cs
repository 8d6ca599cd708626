/*
 * Wraps a FairyGUI component whose only bound element, m_Slime_Big_Shadow, is its first child
 * image. CreateInstance builds it from the package, and ConstructFromXML assigns the field during
 * that build.
 */
namespace PelreroBattleUI
{
    public class UI_L_Slime_Big_01 : FairyGUI.GComponent
    {
        public FairyGUI.GImage m_Slime_Big_Shadow;

        public const string URL = "ui://rkteh6xhjtnwb29c";

        public static UI_L_Slime_Big_01 CreateInstance()
        {
            return (UI_L_Slime_Big_01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "L_Slime_Big_01");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_Slime_Big_Shadow = (FairyGUI.GImage)(this.GetChildAt(0));
        }
    }
}
