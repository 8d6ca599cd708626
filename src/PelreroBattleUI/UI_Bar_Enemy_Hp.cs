/*
 * Wraps an enemy health progress bar built by FairyGUI and exposes its children and three
 * transitions as fields. CreateInstance builds it from the package, and ConstructFromXML then
 * fills the fields by position.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_Bar_Enemy_Hp : GProgressBar
    {
        public GGraph m_MonsterHP;
        public GImage m_n3;
        public GGraph m_bar;
        public GImage m_n8;
        public GImage m_n4;
        public GTextField m_title;
        public Transition m_Normal;
        public Transition m_Gold;
        public Transition m_Diamond;
        public const string URL = "ui://rkteh6xhtmr311p";

        public static UI_Bar_Enemy_Hp CreateInstance()
        {
            return (UI_Bar_Enemy_Hp)UIPackage.CreateObject("PelreroBattleUI", "Bar_Enemy_Hp");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Children and transitions are taken by index, so this order has to match the
            // published layout. A reordered layout makes a cast throw or binds the wrong child.
            this.m_MonsterHP = (GGraph)this.GetChildAt(0);
            this.m_n3 = (GImage)this.GetChildAt(1);
            this.m_bar = (GGraph)this.GetChildAt(2);
            this.m_n8 = (GImage)this.GetChildAt(3);
            this.m_n4 = (GImage)this.GetChildAt(4);
            this.m_title = (GTextField)this.GetChildAt(5);
            this.m_Normal = this.GetTransitionAt(0);
            this.m_Gold = this.GetTransitionAt(1);
            this.m_Diamond = this.GetTransitionAt(2);
        }
    }
}
