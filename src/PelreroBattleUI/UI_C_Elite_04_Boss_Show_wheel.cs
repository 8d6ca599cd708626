/*
 * Binds a seven-image component and its single Rotate transition to fields. UI_C_Elite_04_Show
 * holds one instance as child 4 and caches it as m_C_Wheel.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_04_Boss_Show_wheel : GComponent
    {
        public GImage m_n7;
        public GImage m_n9;
        public GImage m_n10;
        public GImage m_n14;
        public GImage m_n15;
        public GImage m_n16;
        public GImage m_n17;
        /// <summary>
        /// This Rotate belongs to the wheel instance and is a separate object from the m_Rotate
        /// transition that UI_C_Elite_04_Show caches on itself.
        /// </summary>
        public Transition m_Rotate;
        public const string URL = "ui://rkteh6xhdfehdi";

        public static UI_C_Elite_04_Boss_Show_wheel CreateInstance()
        {
            return (UI_C_Elite_04_Boss_Show_wheel)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_04_Boss_Show_wheel");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Seven children at indexes 0 to 6, with the names skipping from m_n10 to m_n14.
            m_n7 = (GImage)GetChildAt(0);
            m_n9 = (GImage)GetChildAt(1);
            m_n10 = (GImage)GetChildAt(2);
            m_n14 = (GImage)GetChildAt(3);
            m_n15 = (GImage)GetChildAt(4);
            m_n16 = (GImage)GetChildAt(5);
            m_n17 = (GImage)GetChildAt(6);
            m_Rotate = GetTransitionAt(0);
        }
    }
}
