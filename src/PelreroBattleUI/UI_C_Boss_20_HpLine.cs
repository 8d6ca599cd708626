/*
 * Binds a component with two images, a UI_C_Boss_20_HpLine_margin group and thirty star
 * components, plus one Show transition. CreateInstance builds it by package and item name.
 * ConstructFromXML waits for the base call to create the children, then stores every child in a
 * typed field by its position. The stars run from m_C_Hp_29 at child 3 down to m_C_Hp_00 at child
 * 32. Their classes cycle from Star_10 down to Star_01 three times, so the thirty fields form
 * three runs of ten.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using UnityEngine;

    public class UI_C_Boss_20_HpLine : FairyGUI.GComponent
    {
        public FairyGUI.GImage m_Show_Boss;
        public FairyGUI.GImage m_n16;
        public UI_C_Boss_20_HpLine_margin m_n5;
        /// <summary>
        /// The number in each m_C_Hp_ name is 32 minus its child index, and its class is Star_
        /// followed by (that number mod 10) + 1. For example, m_C_Hp_29 is child 3 of type Star_10,
        /// m_C_Hp_20 is child 12 of type Star_01, and m_C_Hp_00 is child 32 of type Star_01.
        /// </summary>
        public UI_C_Boss_20_HpLine_Star_10 m_C_Hp_29;
        public UI_C_Boss_20_HpLine_Star_09 m_C_Hp_28;
        public UI_C_Boss_20_HpLine_Star_08 m_C_Hp_27;
        public UI_C_Boss_20_HpLine_Star_07 m_C_Hp_26;
        public UI_C_Boss_20_HpLine_Star_06 m_C_Hp_25;
        public UI_C_Boss_20_HpLine_Star_05 m_C_Hp_24;
        public UI_C_Boss_20_HpLine_Star_04 m_C_Hp_23;
        public UI_C_Boss_20_HpLine_Star_03 m_C_Hp_22;
        public UI_C_Boss_20_HpLine_Star_02 m_C_Hp_21;
        /// <summary>
        /// Star_01 declares a Dead flag that Star_02 to Star_09 lack, so m_C_Hp_20, m_C_Hp_10 and
        /// m_C_Hp_00 expose it directly while the fields typed Star_02 to Star_09 do not.
        /// </summary>
        public UI_C_Boss_20_HpLine_Star_01 m_C_Hp_20;
        public UI_C_Boss_20_HpLine_Star_10 m_C_Hp_19;
        public UI_C_Boss_20_HpLine_Star_09 m_C_Hp_18;
        public UI_C_Boss_20_HpLine_Star_08 m_C_Hp_17;
        public UI_C_Boss_20_HpLine_Star_07 m_C_Hp_16;
        public UI_C_Boss_20_HpLine_Star_06 m_C_Hp_15;
        public UI_C_Boss_20_HpLine_Star_05 m_C_Hp_14;
        public UI_C_Boss_20_HpLine_Star_04 m_C_Hp_13;
        public UI_C_Boss_20_HpLine_Star_03 m_C_Hp_12;
        public UI_C_Boss_20_HpLine_Star_02 m_C_Hp_11;
        public UI_C_Boss_20_HpLine_Star_01 m_C_Hp_10;
        public UI_C_Boss_20_HpLine_Star_10 m_C_Hp_09;
        public UI_C_Boss_20_HpLine_Star_09 m_C_Hp_08;
        public UI_C_Boss_20_HpLine_Star_08 m_C_Hp_07;
        public UI_C_Boss_20_HpLine_Star_07 m_C_Hp_06;
        public UI_C_Boss_20_HpLine_Star_06 m_C_Hp_05;
        public UI_C_Boss_20_HpLine_Star_05 m_C_Hp_04;
        public UI_C_Boss_20_HpLine_Star_04 m_C_Hp_03;
        public UI_C_Boss_20_HpLine_Star_03 m_C_Hp_02;
        public UI_C_Boss_20_HpLine_Star_02 m_C_Hp_01;
        public UI_C_Boss_20_HpLine_Star_01 m_C_Hp_00;
        public FairyGUI.Transition m_Show;
        public const string URL = "ui://rkteh6xhg6p59a";

        /// <summary>
        /// Builds through UIPackage.CreateObject and casts; the cast throws if the object built for
        /// this item is not a UI_C_Boss_20_HpLine.
        /// </summary>
        public static UI_C_Boss_20_HpLine CreateInstance()
        {
            return ((UI_C_Boss_20_HpLine)(UIPackage.CreateObject("PelreroBattleUI", "C_Boss_20_HpLine")));
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // Runs before any lookup so that the thirty-three children and the transition exist;
            // the indices below are positions in that built list.
            base.ConstructFromXML(xml);
            this.m_Show_Boss = ((FairyGUI.GImage)(base.GetChildAt(0)));
            this.m_n16 = ((FairyGUI.GImage)(base.GetChildAt(1)));
            // Child 2 is the margin group, which in turn holds line and size parts, each with its
            // own Show transition.
            this.m_n5 = ((UI_C_Boss_20_HpLine_margin)(base.GetChildAt(2)));
            this.m_C_Hp_29 = ((UI_C_Boss_20_HpLine_Star_10)(base.GetChildAt(3)));
            this.m_C_Hp_28 = ((UI_C_Boss_20_HpLine_Star_09)(base.GetChildAt(4)));
            this.m_C_Hp_27 = ((UI_C_Boss_20_HpLine_Star_08)(base.GetChildAt(5)));
            this.m_C_Hp_26 = ((UI_C_Boss_20_HpLine_Star_07)(base.GetChildAt(6)));
            this.m_C_Hp_25 = ((UI_C_Boss_20_HpLine_Star_06)(base.GetChildAt(7)));
            this.m_C_Hp_24 = ((UI_C_Boss_20_HpLine_Star_05)(base.GetChildAt(8)));
            this.m_C_Hp_23 = ((UI_C_Boss_20_HpLine_Star_04)(base.GetChildAt(9)));
            this.m_C_Hp_22 = ((UI_C_Boss_20_HpLine_Star_03)(base.GetChildAt(10)));
            this.m_C_Hp_21 = ((UI_C_Boss_20_HpLine_Star_02)(base.GetChildAt(11)));
            this.m_C_Hp_20 = ((UI_C_Boss_20_HpLine_Star_01)(base.GetChildAt(12)));
            this.m_C_Hp_19 = ((UI_C_Boss_20_HpLine_Star_10)(base.GetChildAt(13)));
            this.m_C_Hp_18 = ((UI_C_Boss_20_HpLine_Star_09)(base.GetChildAt(14)));
            this.m_C_Hp_17 = ((UI_C_Boss_20_HpLine_Star_08)(base.GetChildAt(15)));
            this.m_C_Hp_16 = ((UI_C_Boss_20_HpLine_Star_07)(base.GetChildAt(16)));
            this.m_C_Hp_15 = ((UI_C_Boss_20_HpLine_Star_06)(base.GetChildAt(17)));
            this.m_C_Hp_14 = ((UI_C_Boss_20_HpLine_Star_05)(base.GetChildAt(18)));
            this.m_C_Hp_13 = ((UI_C_Boss_20_HpLine_Star_04)(base.GetChildAt(19)));
            this.m_C_Hp_12 = ((UI_C_Boss_20_HpLine_Star_03)(base.GetChildAt(20)));
            this.m_C_Hp_11 = ((UI_C_Boss_20_HpLine_Star_02)(base.GetChildAt(21)));
            this.m_C_Hp_10 = ((UI_C_Boss_20_HpLine_Star_01)(base.GetChildAt(22)));
            this.m_C_Hp_09 = ((UI_C_Boss_20_HpLine_Star_10)(base.GetChildAt(23)));
            this.m_C_Hp_08 = ((UI_C_Boss_20_HpLine_Star_09)(base.GetChildAt(24)));
            this.m_C_Hp_07 = ((UI_C_Boss_20_HpLine_Star_08)(base.GetChildAt(25)));
            this.m_C_Hp_06 = ((UI_C_Boss_20_HpLine_Star_07)(base.GetChildAt(26)));
            this.m_C_Hp_05 = ((UI_C_Boss_20_HpLine_Star_06)(base.GetChildAt(27)));
            this.m_C_Hp_04 = ((UI_C_Boss_20_HpLine_Star_05)(base.GetChildAt(28)));
            this.m_C_Hp_03 = ((UI_C_Boss_20_HpLine_Star_04)(base.GetChildAt(29)));
            this.m_C_Hp_02 = ((UI_C_Boss_20_HpLine_Star_03)(base.GetChildAt(30)));
            this.m_C_Hp_01 = ((UI_C_Boss_20_HpLine_Star_02)(base.GetChildAt(31)));
            this.m_C_Hp_00 = ((UI_C_Boss_20_HpLine_Star_01)(base.GetChildAt(32)));
            // The only transition on this component, separate from the Show transitions that each
            // star and the margin group carry.
            this.m_Show = base.GetTransitionAt(0);
        }
    }
}
