/*
 * Binds a FairyGUI component of seven images, children 0 to 6, to fields in ConstructFromXML. It
 * declares no transition fields, and UI_C_Boss_17_Show_Loop holds fifty instances of it.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_17_Show_Item3 : GComponent
    {
        public GImage m_n40;
        public GImage m_n52;
        public GImage m_n53;
        public GImage m_n54;
        public GImage m_n55;
        public GImage m_n56;
        public GImage m_n57;
        public const string URL = "ui://rkteh6xhnxrvkg";

        public static UI_C_Boss_17_Show_Item3 CreateInstance()
        {
            return (UI_C_Boss_17_Show_Item3)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_17_Show_Item3");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Each field takes the next index in order, so m_n52 is index 1 and m_n57 is index 6.
            m_n40 = (GImage)GetChildAt(0);
            m_n52 = (GImage)GetChildAt(1);
            m_n53 = (GImage)GetChildAt(2);
            m_n54 = (GImage)GetChildAt(3);
            m_n55 = (GImage)GetChildAt(4);
            m_n56 = (GImage)GetChildAt(5);
            m_n57 = (GImage)GetChildAt(6);
        }
    }
}
