/*
 * Left part bound into UI_C_Boss_22_Body's m_n50. It holds one image and an Idle transition, each
 * at index 0.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Boss_22_Body_L : GComponent
    {
        public GImage m_n50;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xheywpb20t";

        public static UI_C_Boss_22_Body_L CreateInstance()
        {
            return (UI_C_Boss_22_Body_L)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_22_Body_L");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // From the parent, this image is reached as m_n50.m_n50.
            m_n50 = (GImage)GetChildAt(0);
            m_Idle = GetTransitionAt(0);
        }
    }
}
