/*
 * Wraps a component made of two images, bound by child index in layout order; nothing here goes
 * beyond creating the instance and binding its children.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using UnityEngine;

    public class UI_C_FakeCursor : GComponent
    {
        public GImage m_n57;
        public GImage m_n56;
        public const string URL = "ui://rkteh6xhnb4vb287";

        public static UI_C_FakeCursor CreateInstance()
        {
            return (UI_C_FakeCursor)UIPackage.CreateObject("PelreroBattleUI", "C_FakeCursor");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_n57 = (GImage)GetChildAt(0);
            m_n56 = (GImage)GetChildAt(1);
        }
    }
}
