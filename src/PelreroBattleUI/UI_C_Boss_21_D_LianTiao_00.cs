/*
 * Typed wrapper for a component made of 44 images and two transitions. CreateInstance creates it
 * from the PelreroBattleUI package. When FairyGUI builds it, ConstructFromXML first lets the base
 * class create every child, then reads each child by display-list index into a field and each
 * transition by its index. Callers then play m_Show or m_Idle and reach individual images through
 * the fields.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Boss_21_D_LianTiao_00 : GComponent
    {
        /// <summary>
        /// The field names skip numbers: there is no m_n11–m_n14, m_n17 or m_n58–m_n60. The numeric
        /// part therefore does not match the child index; m_n10 is child 0 and m_n61 is child 43.
        /// </summary>
        public GImage m_n10;
        public GImage m_n15;
        public GImage m_n16;
        public GImage m_n18;
        public GImage m_n19;
        public GImage m_n20;
        public GImage m_n21;
        public GImage m_n22;
        public GImage m_n23;
        public GImage m_n24;
        public GImage m_n25;
        public GImage m_n26;
        public GImage m_n27;
        public GImage m_n28;
        public GImage m_n29;
        public GImage m_n30;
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
        public GImage m_n53;
        public GImage m_n54;
        public GImage m_n55;
        public GImage m_n56;
        public GImage m_n57;
        public GImage m_n61;
        /// <summary>
        /// Show is transition 0 and Idle is transition 1. The package's transition list sets that
        /// order, not the names.
        /// </summary>
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhj33ub1wy";

        /// <summary>
        /// Returns null unchanged if CreateObject gives null. If the created object is not an
        /// instance of this class, the cast throws.
        /// </summary>
        public static UI_C_Boss_21_D_LianTiao_00 CreateInstance()
        {
            return (UI_C_Boss_21_D_LianTiao_00)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_21_D_LianTiao_00");
        }

        /// <summary>
        /// Runs during construction. Until it has finished, all 44 image fields and both
        /// transitions are null.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            // This must come first, because the children and transitions read below exist only
            // after the base class has parsed the XML.
            base.ConstructFromXML(xml);

            // Each cast expects a GImage at its slot, and inserting or removing a child in the
            // package shifts every later index. For example, a new child at index 5 would be read
            // into m_n20, the old m_n20 would move to index 6 and be read into m_n21, and so on to
            // the end.
            m_n10 = (GImage)GetChildAt(0);
            m_n15 = (GImage)GetChildAt(1);
            m_n16 = (GImage)GetChildAt(2);
            m_n18 = (GImage)GetChildAt(3);
            m_n19 = (GImage)GetChildAt(4);
            m_n20 = (GImage)GetChildAt(5);
            m_n21 = (GImage)GetChildAt(6);
            m_n22 = (GImage)GetChildAt(7);
            m_n23 = (GImage)GetChildAt(8);
            m_n24 = (GImage)GetChildAt(9);
            m_n25 = (GImage)GetChildAt(10);
            m_n26 = (GImage)GetChildAt(11);
            m_n27 = (GImage)GetChildAt(12);
            m_n28 = (GImage)GetChildAt(13);
            m_n29 = (GImage)GetChildAt(14);
            m_n30 = (GImage)GetChildAt(15);
            m_n31 = (GImage)GetChildAt(16);
            m_n32 = (GImage)GetChildAt(17);
            m_n33 = (GImage)GetChildAt(18);
            m_n34 = (GImage)GetChildAt(19);
            m_n35 = (GImage)GetChildAt(20);
            m_n36 = (GImage)GetChildAt(21);
            m_n37 = (GImage)GetChildAt(22);
            m_n38 = (GImage)GetChildAt(23);
            m_n39 = (GImage)GetChildAt(24);
            m_n40 = (GImage)GetChildAt(25);
            m_n41 = (GImage)GetChildAt(26);
            m_n42 = (GImage)GetChildAt(27);
            m_n43 = (GImage)GetChildAt(28);
            m_n44 = (GImage)GetChildAt(29);
            m_n45 = (GImage)GetChildAt(30);
            m_n46 = (GImage)GetChildAt(31);
            m_n47 = (GImage)GetChildAt(32);
            m_n48 = (GImage)GetChildAt(33);
            m_n49 = (GImage)GetChildAt(34);
            m_n50 = (GImage)GetChildAt(35);
            m_n51 = (GImage)GetChildAt(36);
            m_n52 = (GImage)GetChildAt(37);
            m_n53 = (GImage)GetChildAt(38);
            m_n54 = (GImage)GetChildAt(39);
            m_n55 = (GImage)GetChildAt(40);
            m_n56 = (GImage)GetChildAt(41);
            m_n57 = (GImage)GetChildAt(42);
            // The last image slot is 43, so the component is expected to hold at least 44
            // children.
            m_n61 = (GImage)GetChildAt(43);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
