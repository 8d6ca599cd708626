/*
 * Binds the speed indicator on the battle screen and turns a click on it into a change of game
 * speed. Four speed buttons and four transitions are exposed for callers; the component itself
 * only handles the click.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Title_Speed : GComponent
    {
        public Controller m_State;
        public GTextField m_n34;
        public UI_Btn_Speed_1 m_n37;
        public UI_Btn_Speed_2 m_n38;
        public UI_Btn_Speed_3 m_n39;
        public UI_Btn_Speed_4 m_n40;
        public Transition m_Speed_1;
        public Transition m_Speed_2;
        public Transition m_Speed_3;
        public Transition m_Speed_4;
        public const string URL = "ui://rkteh6xhxxgib1ya";

        public static UI_C_Title_Speed CreateInstance()
        {
            return (UI_C_Title_Speed) UIPackage.CreateObject("PelreroBattleUI", "C_Title_Speed");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_State = base.GetControllerAt(0);
            this.m_n34 = (GTextField) base.GetChildAt(0);
            this.m_n37 = (UI_Btn_Speed_1) base.GetChildAt(1);
            this.m_n38 = (UI_Btn_Speed_2) base.GetChildAt(2);
            this.m_n39 = (UI_Btn_Speed_3) base.GetChildAt(3);
            this.m_n40 = (UI_Btn_Speed_4) base.GetChildAt(4);
            this.m_Speed_1 = base.GetTransitionAt(0);
            this.m_Speed_2 = base.GetTransitionAt(1);
            this.m_Speed_3 = base.GetTransitionAt(2);
            this.m_Speed_4 = base.GetTransitionAt(3);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // This handler is registered once, when the component is built from resources; each
            // click plays the top-panel sound and then asks Main.SetNextTimeScale to step to the
            // next time scale.
            base.onClick.Add(() => {
                UICenter.PlaySE("OnClickTopPanel");
                Main.SetNextTimeScale();
            });
        }
    }
}
