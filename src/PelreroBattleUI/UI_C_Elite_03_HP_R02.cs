/*
 * Binds a FairyGUI component of eight images and one transition to typed fields. CreateInstance
 * builds it from the PelreroBattleUI package, and ConstructFromXML then caches each child and the
 * transition by position.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_03_HP_R02 : GComponent
    {
        public GImage m_n17;
        public GImage m_n26;
        public GImage m_n27;
        public GImage m_n28;
        public GImage m_n29;
        public GImage m_n30;
        public GImage m_n31;
        public GImage m_n32;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhsolbb2c0";

        public static UI_C_Elite_03_HP_R02 CreateInstance()
        {
            return (UI_C_Elite_03_HP_R02)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_03_HP_R02");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children are read by index, so reordering or retyping a child in the editor shifts
            // these bindings or makes a cast throw.
            m_n17 = (GImage)GetChildAt(0);
            m_n26 = (GImage)GetChildAt(1);
            m_n27 = (GImage)GetChildAt(2);
            m_n28 = (GImage)GetChildAt(3);
            m_n29 = (GImage)GetChildAt(4);
            m_n30 = (GImage)GetChildAt(5);
            m_n31 = (GImage)GetChildAt(6);
            m_n32 = (GImage)GetChildAt(7);
            m_Idle = GetTransitionAt(0);
        }
    }
}
