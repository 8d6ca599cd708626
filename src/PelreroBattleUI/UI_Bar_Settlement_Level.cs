/*
 * Wraps a settlement level progress bar with a background image, a bar graph and a Show
 * transition, bound by position once FairyGUI builds it.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_Bar_Settlement_Level : GProgressBar
    {
        public GImage m_n0;
        public GGraph m_bar;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhctom1a7";

        public static UI_Bar_Settlement_Level CreateInstance()
        {
            return (UI_Bar_Settlement_Level)UIPackage.CreateObject("PelreroBattleUI", "Bar_Settlement_Level");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n0 = (GImage)this.GetChildAt(0);
            // Child 1 is a GGraph here, so the bar fill is a drawn shape rather than an image.
            this.m_bar = (GGraph)this.GetChildAt(1);
            this.m_Show = this.GetTransitionAt(0);
        }
    }
}
