/*
 * Wraps a FairyGUI component whose first child is bound as a UI_C_Boss_21_D_Hp_00 and whose first
 * transition is bound as m_Idle. CreateInstance builds it from the package, and ConstructFromXML
 * fills both fields by index.
 */
namespace PelreroBattleUI
{
    public class UI_D_Hp_D_00 : FairyGUI.GComponent
    {
        public global::PelreroBattleUI.UI_C_Boss_21_D_Hp_00 m_D_HP_D;
        public FairyGUI.Transition m_Idle;

        public const string URL = "ui://rkteh6xhtsgjb1zw";

        public static UI_D_Hp_D_00 CreateInstance()
        {
            return (UI_D_Hp_D_00)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "D_Hp_D_00");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_D_HP_D = (global::PelreroBattleUI.UI_C_Boss_21_D_Hp_00)(this.GetChildAt(0));
            m_Idle = this.GetTransitionAt(0);
        }
    }
}
