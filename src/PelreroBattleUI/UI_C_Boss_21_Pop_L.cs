/*
 * Typed wrapper for a component of 19 images and two transitions. CreateInstance creates it from
 * the PelreroBattleUI package, and ConstructFromXML binds each image by display-list index and the
 * Show and Idle transitions by their indices. UI_C_Boss_21_Dhead holds one of these at its slot 1.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Boss_21_Pop_L : GComponent
    {
        /// <summary>
        /// The field order differs from the numbering. m_n40 is child 0, while m_n8 through m_n38
        /// fill slots 1–18, and m_n12 and m_n21–m_n32 have no field.
        /// </summary>
        public GImage m_n40;
        public GImage m_n8;
        public GImage m_n9;
        public GImage m_n10;
        public GImage m_n11;
        public GImage m_n13;
        public GImage m_n14;
        public GImage m_n15;
        public GImage m_n16;
        public GImage m_n17;
        public GImage m_n18;
        public GImage m_n19;
        public GImage m_n20;
        public GImage m_n33;
        public GImage m_n34;
        public GImage m_n35;
        public GImage m_n36;
        public GImage m_n37;
        public GImage m_n38;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhnxrvvw";

        public static UI_C_Boss_21_Pop_L CreateInstance()
        {
            // A null result passes through the cast. An object created as another class makes it
            // throw.
            return (UI_C_Boss_21_Pop_L)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_21_Pop_L");
        }

        public override void ConstructFromXML(XML xml)
        {
            // The base call comes first so that the children exist for the index reads below.
            base.ConstructFromXML(xml);

            m_n40 = (GImage)GetChildAt(0);
            m_n8 = (GImage)GetChildAt(1);
            m_n9 = (GImage)GetChildAt(2);
            m_n10 = (GImage)GetChildAt(3);
            m_n11 = (GImage)GetChildAt(4);
            m_n13 = (GImage)GetChildAt(5);
            m_n14 = (GImage)GetChildAt(6);
            m_n15 = (GImage)GetChildAt(7);
            m_n16 = (GImage)GetChildAt(8);
            m_n17 = (GImage)GetChildAt(9);
            m_n18 = (GImage)GetChildAt(10);
            m_n19 = (GImage)GetChildAt(11);
            m_n20 = (GImage)GetChildAt(12);
            m_n33 = (GImage)GetChildAt(13);
            m_n34 = (GImage)GetChildAt(14);
            m_n35 = (GImage)GetChildAt(15);
            m_n36 = (GImage)GetChildAt(16);
            m_n37 = (GImage)GetChildAt(17);
            // Slot 18 is the last image, so at least 19 children are expected.
            m_n38 = (GImage)GetChildAt(18);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
