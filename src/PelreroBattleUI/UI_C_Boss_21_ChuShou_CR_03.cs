/*
 * Binds the C_Boss_21_ChuShou_CR_03 component's single image and Idle transition by index, after
 * FairyGUI has built it from XML. Creating it goes through CreateInstance.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Boss_21_ChuShou_CR_03 : GComponent
    {
        public GImage m_CR_03;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhtsgjb1zt";

        public static UI_C_Boss_21_ChuShou_CR_03 CreateInstance()
        {
            return (UI_C_Boss_21_ChuShou_CR_03)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_21_ChuShou_CR_03");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The cast throws if slot 0 holds anything other than a GImage, for example a text
            // field or a nested component.
            m_CR_03 = (GImage)GetChildAt(0);
            m_Idle = GetTransitionAt(0);
        }
    }
}
