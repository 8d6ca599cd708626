/*
 * Wraps a check button with four graph and image children and four up, over and down transitions,
 * all bound by index at construction. Init sets its starting checked state.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_Btn_Check : GButton
    {
        public Controller m_button;
        public GGraph m_n31;
        public GGraph m_n30;
        public GGraph m_n28;
        public GImage m_n29;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public const string URL = "ui://rkteh6xhjw67zb2sf";

        public static UI_Btn_Check CreateInstance()
        {
            return (UI_Btn_Check)UIPackage.CreateObject("PelreroBattleUI", "Btn_Check");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_button = this.GetControllerAt(0);
            this.m_n31 = (GGraph)this.GetChildAt(0);
            this.m_n30 = (GGraph)this.GetChildAt(1);
            this.m_n28 = (GGraph)this.GetChildAt(2);
            this.m_n29 = (GImage)this.GetChildAt(3);
            this.m_UpToOver = this.GetTransitionAt(0);
            this.m_OverToUp = this.GetTransitionAt(1);
            this.m_OverToDown = this.GetTransitionAt(2);
            this.m_DownToOver = this.GetTransitionAt(3);
        }

        /// <summary>
        /// Only true does anything: it selects the button and plays m_OverToDown to show the
        /// pressed look. false leaves both the selected state and the look as they are, so a reused
        /// button keeps an earlier check.
        /// </summary>
        public void Init(bool selected)
        {
            if (selected)
            {
                this.selected = true;
                this.m_OverToDown.Play();
            }
        }
    }
}
