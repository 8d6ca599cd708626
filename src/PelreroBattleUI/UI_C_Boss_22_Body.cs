/*
 * Binds a component of two images and two side components, UI_C_Boss_22_Body_L and
 * UI_C_Boss_22_Body_R, plus one Idle transition. The side components carry Idle transitions of
 * their own.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Boss_22_Body : GComponent
    {
        public GImage m_n49;
        public UI_C_Boss_22_Body_L m_n50;
        public GImage m_n52;
        public UI_C_Boss_22_Body_R m_n51;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xheywpb20e";

        public static UI_C_Boss_22_Body CreateInstance()
        {
            return (UI_C_Boss_22_Body)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_22_Body");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n49 = (GImage)GetChildAt(0);
            // The field names do not follow the classes. m_n50 holds the Body_L, m_n51 holds the
            // Body_R, and m_n52 between them is an image. Each side class also has an inner field
            // with the same number.
            m_n50 = (UI_C_Boss_22_Body_L)GetChildAt(1);
            m_n52 = (GImage)GetChildAt(2);
            m_n51 = (UI_C_Boss_22_Body_R)GetChildAt(3);
            m_Idle = GetTransitionAt(0);
        }
    }
}
