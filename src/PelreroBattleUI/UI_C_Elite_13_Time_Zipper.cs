/*
 * Wraps the two images and the one transition, Loop, of the component that UI_C_Elite_13_Time
 * keeps as child 2 in m_n70.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_13_Time_Zipper : GComponent
    {
        public GImage m_n72;
        public GImage m_n73;
        public Transition m_Loop;

        public const string URL = "ui://rkteh6xhnxrvrw";

        public static UI_C_Elite_13_Time_Zipper CreateInstance()
        {
            return (UI_C_Elite_13_Time_Zipper)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_13_Time_Zipper");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n72 = (GImage)GetChildAt(0);
            m_n73 = (GImage)GetChildAt(1);
            // Only one transition exists, so Loop is at index 0.
            m_Loop = GetTransitionAt(0);
        }
    }
}
