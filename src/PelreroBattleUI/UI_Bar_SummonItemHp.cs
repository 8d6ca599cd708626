/*
 * Wraps a summon health progress bar whose fill and background are images and whose title is a
 * text field. The fields are filled by index during construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_Bar_SummonItemHp : GProgressBar
    {
        public GImage m_n0;
        public GImage m_bar;
        public GTextField m_title;
        public const string URL = "ui://rkteh6xhg6p595";

        public static UI_Bar_SummonItemHp CreateInstance()
        {
            return (UI_Bar_SummonItemHp)UIPackage.CreateObject("PelreroBattleUI", "Bar_SummonItemHp");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n0 = (GImage)this.GetChildAt(0);
            this.m_bar = (GImage)this.GetChildAt(1);
            // Index 2 must be the text field; GetChildAt throws if the layout has fewer than three
            // children.
            this.m_title = (GTextField)this.GetChildAt(2);
        }
    }
}
