/*
 * Binds four images and eleven transitions: Red, Blue, four numbered Show timelines, a plain Idle
 * and four numbered Idle timelines. Which ones play is up to the caller, because nothing in this
 * class starts or stops them.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_14_BackGround_Item : GComponent
    {
        public GImage m_n19;
        public GImage m_n26;
        public GImage m_n24;
        public GImage m_n25;
        public Transition m_Red;
        public Transition m_Blue;
        public Transition m_Show1;
        public Transition m_Idle;
        public Transition m_Show2;
        public Transition m_Show3;
        public Transition m_Show4;
        public Transition m_Idle1;
        public Transition m_Idle2;
        public Transition m_Idle3;
        public Transition m_Idle4;

        public const string URL = "ui://rkteh6xhni2yb1rr";

        public static UI_C_Elite_14_BackGround_Item CreateInstance()
        {
            return (UI_C_Elite_14_BackGround_Item)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_14_BackGround_Item");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n19 = (GImage)GetChildAt(0);
            m_n26 = (GImage)GetChildAt(1);
            m_n24 = (GImage)GetChildAt(2);
            m_n25 = (GImage)GetChildAt(3);
            // Transition order doesn't follow the field grouping. Idle is index 3, between Show1
            // at 2 and Show2 at 4, and Idle1 to Idle4 take 7 to 10, so m_Show4 is
            // GetTransitionAt(6). Adding a timeline in the package shifts every later index.
            m_Red = GetTransitionAt(0);
            m_Blue = GetTransitionAt(1);
            m_Show1 = GetTransitionAt(2);
            m_Idle = GetTransitionAt(3);
            m_Show2 = GetTransitionAt(4);
            m_Show3 = GetTransitionAt(5);
            m_Show4 = GetTransitionAt(6);
            m_Idle1 = GetTransitionAt(7);
            m_Idle2 = GetTransitionAt(8);
            m_Idle3 = GetTransitionAt(9);
            m_Idle4 = GetTransitionAt(10);
        }
    }
}
