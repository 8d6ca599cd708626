/*
 * Binds the C_Boss_17_Hp component: a UI_C_Boss_17_Hp_BackGround at index 0, an image, a
 * UI_Bar_Boss_17_BossHp bar, a GList and twenty-two further images. ConstructFromXML binds only
 * children; it fetches no transitions. Callers drive the display through m_Bar_Boss_17_Hp and the
 * items of m_List_HpPoints, and the other fields give access to the remaining images.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_17_Hp : GComponent
    {
        public UI_C_Boss_17_Hp_BackGround m_n13;
        public GImage m_n14;
        public UI_Bar_Boss_17_BossHp m_Bar_Boss_17_Hp;
        /// <summary>
        /// A GList whose items callers add, remove or update through the list after construction.
        /// </summary>
        public GList m_List_HpPoints;
        public GImage m_n31;
        public GImage m_n32;
        public GImage m_n33;
        public GImage m_n34;
        public GImage m_n35;
        public GImage m_n36;
        public GImage m_n37;
        public GImage m_n38;
        public GImage m_n39;
        public GImage m_n40;
        public GImage m_n41;
        public GImage m_n42;
        public GImage m_n43;
        public GImage m_n44;
        public GImage m_n45;
        public GImage m_n46;
        public GImage m_n47;
        public GImage m_n48;
        public GImage m_n49;
        public GImage m_n50;
        public GImage m_n51;
        public GImage m_n52;
        public const string URL = "ui://rkteh6xhqzhaxe";

        public static UI_C_Boss_17_Hp CreateInstance()
        {
            return (UI_C_Boss_17_Hp)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_17_Hp");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Index 0 must be built as UI_C_Boss_17_Hp_BackGround and index 2 as
            // UI_Bar_Boss_17_BossHp, or the casts throw.
            m_n13 = (UI_C_Boss_17_Hp_BackGround)GetChildAt(0);
            m_n14 = (GImage)GetChildAt(1);
            m_Bar_Boss_17_Hp = (UI_Bar_Boss_17_BossHp)GetChildAt(2);
            m_List_HpPoints = (GList)GetChildAt(3);
            // From here on each image m_nK sits at index K minus 27: m_n31 is child 4, m_n40 is 40
            // − 27 = 13, and m_n52 is child 25, so the component needs at least 26 children.
            m_n31 = (GImage)GetChildAt(4);
            m_n32 = (GImage)GetChildAt(5);
            m_n33 = (GImage)GetChildAt(6);
            m_n34 = (GImage)GetChildAt(7);
            m_n35 = (GImage)GetChildAt(8);
            m_n36 = (GImage)GetChildAt(9);
            m_n37 = (GImage)GetChildAt(10);
            m_n38 = (GImage)GetChildAt(11);
            m_n39 = (GImage)GetChildAt(12);
            m_n40 = (GImage)GetChildAt(13);
            m_n41 = (GImage)GetChildAt(14);
            m_n42 = (GImage)GetChildAt(15);
            m_n43 = (GImage)GetChildAt(16);
            m_n44 = (GImage)GetChildAt(17);
            m_n45 = (GImage)GetChildAt(18);
            m_n46 = (GImage)GetChildAt(19);
            m_n47 = (GImage)GetChildAt(20);
            m_n48 = (GImage)GetChildAt(21);
            m_n49 = (GImage)GetChildAt(22);
            m_n50 = (GImage)GetChildAt(23);
            m_n51 = (GImage)GetChildAt(24);
            m_n52 = (GImage)GetChildAt(25);
        }
    }
}
