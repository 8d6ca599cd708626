/*
 * Binds the boss 18 speed panel, a button-based component, to its package layout. CreateInstance
 * builds it from the PelreroBattleUI package, and ConstructFromXML fills each field from a fixed
 * controller, child or transition index.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public partial class UI_C_BossHp_Boss_18 : GButton
    {
        /// <summary>
        /// SetSpeed picks the page: 0 for speed 1 up to below 3, 1 below 1, 2 at 3 or more.
        /// </summary>
        public Controller m_Location;
        public Controller m_button;
        public GGraph m_Size;
        public UI_C_Boss_18_BackGround m_n32;
        public GImage m_n31;
        /// <summary>
        /// Its nested m_n7 chain holds the time and speed texts that the Logic part writes.
        /// </summary>
        public UI_C_Boss_18_Top_0 m_C_Boss_18_Top;
        public GImage m_n29;
        public UI_C_Boss_18_Down m_n56;
        /// <summary>
        /// The element that Rotation turns and RunLocation moves along x.
        /// </summary>
        public UI_Component5 m_n0;
        public GGraph m_Img_Touch;
        public UI_C_BossHp_Boss_18_Des m_C_Des;
        /// <summary>
        /// Its playback rate follows speed. It starts on stage start or after the show transition.
        /// </summary>
        public Transition m_Idle;
        public Transition m_Show;
        public Transition m_ToLow;
        public Transition m_ToHigh;
        public Transition m_ToNormal;
        public Transition m_NormalSpeed;
		public Transition m_UpToOver;
        public Transition m_OverToUp;
        public const string URL = "ui://rkteh6xhnxrvt8";

        public static UI_C_BossHp_Boss_18 CreateInstance()
        {
            return (UI_C_BossHp_Boss_18)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_18");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Controller 0 binds to m_Location and controller 1 to m_button, so swapping them in
            // the package swaps these bindings.
            m_Location = GetControllerAt(0);
            m_button = GetControllerAt(1);
            m_Size = (GGraph)GetChildAt(0);
            m_n32 = (UI_C_Boss_18_BackGround)GetChildAt(1);
            m_n31 = (GImage)GetChildAt(2);
            m_C_Boss_18_Top = (UI_C_Boss_18_Top_0)GetChildAt(3);
            m_n29 = (GImage)GetChildAt(4);
            m_n56 = (UI_C_Boss_18_Down)GetChildAt(5);
            m_n0 = (UI_Component5)GetChildAt(6);
            m_Img_Touch = (GGraph)GetChildAt(7);
            m_C_Des = (UI_C_BossHp_Boss_18_Des)GetChildAt(8);
            m_Idle = GetTransitionAt(0);
            m_Show = GetTransitionAt(1);
            m_ToLow = GetTransitionAt(2);
            m_ToHigh = GetTransitionAt(3);
            m_ToNormal = GetTransitionAt(4);
            m_NormalSpeed = GetTransitionAt(5);
            m_UpToOver = GetTransitionAt(6);
            m_OverToUp = GetTransitionAt(7);
        }
    }
}
