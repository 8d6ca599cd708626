/*
 * Binds a ten-image component and its Move and Show transitions. It uses the same transition order
 * as UI_C_Elite_04_Pole_Rear and UI_C_Elite_04_BackGround, so all three keep Move at index 0.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_04_Pole_Front : GComponent
    {
        /// <summary>
        /// Declared in child order; the names jump, e.g. m_n10 at index 3 is followed by m_n13 at
        /// index 4.
        /// </summary>
        public GImage m_n7;
        public GImage m_n8;
        public GImage m_n9;
        public GImage m_n10;
        public GImage m_n13;
        public GImage m_n14;
        public GImage m_n17;
        public GImage m_n18;
        public GImage m_n23;
        public GImage m_n28;
        public Transition m_Move;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhq319da";

        public static UI_C_Elite_04_Pole_Front CreateInstance()
        {
            return (UI_C_Elite_04_Pole_Front)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_04_Pole_Front");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Ten children at indexes 0 to 9; removing one in the editor would make GetChildAt(9)
            // read past the end.
            m_n7 = (GImage)GetChildAt(0);
            m_n8 = (GImage)GetChildAt(1);
            m_n9 = (GImage)GetChildAt(2);
            m_n10 = (GImage)GetChildAt(3);
            m_n13 = (GImage)GetChildAt(4);
            m_n14 = (GImage)GetChildAt(5);
            m_n17 = (GImage)GetChildAt(6);
            m_n18 = (GImage)GetChildAt(7);
            m_n23 = (GImage)GetChildAt(8);
            m_n28 = (GImage)GetChildAt(9);
            m_Move = GetTransitionAt(0);
            m_Show = GetTransitionAt(1);
        }
    }
}
