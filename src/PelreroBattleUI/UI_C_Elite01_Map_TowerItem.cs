/*
 * Wraps a tower marker on the Elite01 map. It has a state controller, two images and three
 * transitions, bound by index after base construction. SetRadarTurret turns a yes/no flag into the
 * state controller's page.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Elite01_Map_TowerItem : GComponent
    {
        public Controller m_State;
        public GImage m_n90;
        public GImage m_n91;
        public Transition m_NoTower;
        public Transition m_ShieldTower;
        public Transition m_Wink;
        public const string URL = "ui://rkteh6xhle405z";

        public static UI_C_Elite01_Map_TowerItem CreateInstance()
        {
            return (UI_C_Elite01_Map_TowerItem) UIPackage.CreateObject("PelreroBattleUI", "C_Elite01_Map_TowerItem");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_State = base.GetControllerAt(0);
            this.m_n90 = (GImage) base.GetChildAt(0);
            this.m_n91 = (GImage) base.GetChildAt(1);
            this.m_NoTower = base.GetTransitionAt(0);
            this.m_ShieldTower = base.GetTransitionAt(1);
            this.m_Wink = base.GetTransitionAt(2);
        }


        /// <summary>
        /// Maps true to page 1 and false to page 0, so the controller needs at least two pages.
        /// </summary>
        public void SetRadarTurret(bool isTurret)
        {
            if (isTurret)
            {
                m_State.SetSelectedIndex(1);
            }
            else
            {
                m_State.SetSelectedIndex(0);
            }
        }
    }
}
