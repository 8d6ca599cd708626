/*
 * Typed wrapper for a component of sixteen images, a nested UI_C_Boss_22_Show_Tip_B_00 and three
 * transitions. CreateInstance creates it from PelreroBattleUI. ConstructFromXML binds each child
 * by display-list index after the base build, then binds the transitions Live, the second one and
 * Idle.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Boss_22_Show_Tip : GComponent
    {
        public GImage m_n17;
        public GImage m_n19;
        public GImage m_n21;
        public GImage m_n23;
        public GImage m_n25;
        public GImage m_n26;
        public GImage m_n28;
        public GImage m_n30;
        public GImage m_n31;
        /// <summary>
        /// Two interleaved runs share the child list. m_n17–m_n31 fill slots 0–8, and m_n16–m_n29
        /// fill slots 9–15.
        /// </summary>
        public GImage m_n16;
        public GImage m_n18;
        public GImage m_n20;
        public GImage m_n22;
        public GImage m_n24;
        public GImage m_n27;
        public GImage m_n29;
        public UI_C_Boss_22_Show_Tip_B_00 m_n32;
        public Transition m_Live;
        public Transition m_Weakness;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhnxrvx7";

        public static UI_C_Boss_22_Show_Tip CreateInstance()
        {
            return (UI_C_Boss_22_Show_Tip)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_22_Show_Tip");
        }

        public override void ConstructFromXML(XML xml)
        {
            // The base call must come before the index reads, because it creates the children and
            // transitions they return.
            base.ConstructFromXML(xml);

            m_n17 = (GImage)GetChildAt(0);
            m_n19 = (GImage)GetChildAt(1);
            m_n21 = (GImage)GetChildAt(2);
            m_n23 = (GImage)GetChildAt(3);
            m_n25 = (GImage)GetChildAt(4);
            m_n26 = (GImage)GetChildAt(5);
            m_n28 = (GImage)GetChildAt(6);
            m_n30 = (GImage)GetChildAt(7);
            m_n31 = (GImage)GetChildAt(8);
            m_n16 = (GImage)GetChildAt(9);
            m_n18 = (GImage)GetChildAt(10);
            m_n20 = (GImage)GetChildAt(11);
            m_n22 = (GImage)GetChildAt(12);
            m_n24 = (GImage)GetChildAt(13);
            m_n27 = (GImage)GetChildAt(14);
            m_n29 = (GImage)GetChildAt(15);
            // The last child, at slot 16, must be created as UI_C_Boss_22_Show_Tip_B_00 for this
            // cast to succeed.
            m_n32 = (UI_C_Boss_22_Show_Tip_B_00)GetChildAt(16);
            // Idle is at index 2 here, unlike most of the other components, which put it at 0 or
            // 1.
            m_Live = GetTransitionAt(0);
            m_Weakness = GetTransitionAt(1);
            m_Idle = GetTransitionAt(2);
        }
    }
}
