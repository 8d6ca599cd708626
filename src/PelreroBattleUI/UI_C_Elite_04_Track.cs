/*
 * Gives typed access to the FairyGUI component C_Elite_04_Track in the PelreroBattleUI package.
 * CreateInstance builds it, FairyGUI then runs ConstructFromXML, and that method caches four
 * images and two transitions by position.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_04_Track:GComponent
    {
        public GImage m_n28;
        public GImage m_n26;
        public GImage m_n27;
        public GImage m_n29;
        public Transition m_Move;
        public Transition m_Show;

        public const string URL = "ui://rkteh6xhdfehdg";

        public static UI_C_Elite_04_Track CreateInstance()
        {
            // The cast works only when this class is registered as the component's extension; if
            // it isn't, the cast throws InvalidCastException.
            return (UI_C_Elite_04_Track)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_04_Track");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n28 = (GImage)GetChildAt(0);
            m_n26 = (GImage)GetChildAt(1);
            m_n27 = (GImage)GetChildAt(2);
            m_n29 = (GImage)GetChildAt(3);
            m_Move = GetTransitionAt(0);
            m_Show = GetTransitionAt(1);
        }
    }
}
