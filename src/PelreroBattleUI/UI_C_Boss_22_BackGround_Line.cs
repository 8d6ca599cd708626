/*
 * Binds a component with one GGraph, sixteen images and three transitions. CreateInstance creates
 * it from PelreroBattleUI, and ConstructFromXML reads the graph from slot 0, the images from slots
 * 1–16 and the transitions from indices 0–2.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Boss_22_BackGround_Line : GComponent
    {
        /// <summary>
        /// This is the only non-image child. It sits at index 0, below the images in FairyGUI's
        /// drawing order.
        /// </summary>
        public GGraph m_n55;
        public GImage m_n47;
        public GImage m_n48;
        public GImage m_n49;
        public GImage m_n50;
        public GImage m_n51;
        public GImage m_n52;
        public GImage m_n53;
        public GImage m_n54;
        /// <summary>
        /// The numbering drops here: m_n32–m_n39 occupy slots 9–16, after m_n47–m_n54 at slots 1–8.
        /// </summary>
        public GImage m_n32;
        public GImage m_n33;
        public GImage m_n34;
        public GImage m_n35;
        public GImage m_n36;
        public GImage m_n37;
        public GImage m_n38;
        public GImage m_n39;
        public Transition m_Show;
        public Transition m_Live;
        public Transition m_Weakness;
        public const string URL = "ui://rkteh6xhwgeyxl";

        public static UI_C_Boss_22_BackGround_Line CreateInstance()
        {
            return (UI_C_Boss_22_BackGround_Line)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_22_BackGround_Line");
        }

        public override void ConstructFromXML(XML xml)
        {
            // Needs to run first so that the graph and images exist at the indices read below.
            base.ConstructFromXML(xml);

            // Casting slot 0 to GGraph throws if an image or another type is moved to the front of
            // the child list.
            m_n55 = (GGraph)GetChildAt(0);
            m_n47 = (GImage)GetChildAt(1);
            m_n48 = (GImage)GetChildAt(2);
            m_n49 = (GImage)GetChildAt(3);
            m_n50 = (GImage)GetChildAt(4);
            m_n51 = (GImage)GetChildAt(5);
            m_n52 = (GImage)GetChildAt(6);
            m_n53 = (GImage)GetChildAt(7);
            m_n54 = (GImage)GetChildAt(8);
            m_n32 = (GImage)GetChildAt(9);
            m_n33 = (GImage)GetChildAt(10);
            m_n34 = (GImage)GetChildAt(11);
            m_n35 = (GImage)GetChildAt(12);
            m_n36 = (GImage)GetChildAt(13);
            m_n37 = (GImage)GetChildAt(14);
            m_n38 = (GImage)GetChildAt(15);
            m_n39 = (GImage)GetChildAt(16);
            // There are three transitions, in package order: Show at 0, Live at 1, and the third
            // field at index 2.
            m_Show = GetTransitionAt(0);
            m_Live = GetTransitionAt(1);
            m_Weakness = GetTransitionAt(2);
        }
    }
}
