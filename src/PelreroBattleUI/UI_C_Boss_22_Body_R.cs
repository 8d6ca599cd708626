/*
 * Right part bound into UI_C_Boss_22_Body's m_n51. It holds one image and an Idle transition, both
 * read from index 0.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Boss_22_Body_R : GComponent
    {
        public GImage m_n51;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xheywpb20u";

        public static UI_C_Boss_22_Body_R CreateInstance()
        {
            return (UI_C_Boss_22_Body_R)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_22_Body_R");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // From the parent, this image is reached as m_n51.m_n51.
            m_n51 = (GImage)GetChildAt(0);
            m_Idle = GetTransitionAt(0);
        }
    }
}
