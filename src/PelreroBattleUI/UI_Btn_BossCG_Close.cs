/*
 * Wraps the Btn_BossCG_Close button with a time line image, a name text field, five press-state
 * transitions and Show and Hide transitions. All of them are taken by index when FairyGUI
 * constructs it, and CreateInstance builds it from the package.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_Btn_BossCG_Close : GButton
    {
        public Controller m_button;
        public GImage m_n17;
        public GImage m_Line_Time;
        public GImage m_n18;
        public GTextField m_Img_BossCG_Name;
        public GImage m_n25;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public Transition m_Show;
        public Transition m_Hide;
        public const string URL = "ui://rkteh6xhp92bb21o";

        public static UI_Btn_BossCG_Close CreateInstance()
        {
            return (UI_Btn_BossCG_Close)UIPackage.CreateObject("PelreroBattleUI", "Btn_BossCG_Close");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_button = this.GetControllerAt(0);
            this.m_n17 = (GImage)this.GetChildAt(0);
            // The time line is an image child at index 1, placed between two plain images at 0 and
            // 2.
            this.m_Line_Time = (GImage)this.GetChildAt(1);
            this.m_n18 = (GImage)this.GetChildAt(2);
            this.m_Img_BossCG_Name = (GTextField)this.GetChildAt(3);
            this.m_n25 = (GImage)this.GetChildAt(4);
            this.m_UpToOver = this.GetTransitionAt(0);
            this.m_OverToUp = this.GetTransitionAt(1);
            this.m_OverToDown = this.GetTransitionAt(2);
            this.m_DownToOver = this.GetTransitionAt(3);
            this.m_DownToUp = this.GetTransitionAt(4);
            // Show and Hide are transitions 5 and 6, after the five press-state transitions. A
            // layout that changes that count shifts every later index.
            this.m_Show = this.GetTransitionAt(5);
            this.m_Hide = this.GetTransitionAt(6);
        }
    }
}
