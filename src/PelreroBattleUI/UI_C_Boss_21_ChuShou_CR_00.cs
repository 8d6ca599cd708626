/*
 * Gives typed access to the C_Boss_21_ChuShou_CR_00 package component. CreateInstance builds it
 * from the PelreroBattleUI package, and ConstructFromXML then binds its first child image and its
 * first transition to fields.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Boss_21_ChuShou_CR_00 : GComponent
    {
        public GImage m_CR_00;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhtsgjb1zq";

        public static UI_C_Boss_21_ChuShou_CR_00 CreateInstance()
        {
            return (UI_C_Boss_21_ChuShou_CR_00)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_21_ChuShou_CR_00");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The field is bound by position, so reordering the component's children in the
            // package changes what this field holds.
            m_CR_00 = (GImage)GetChildAt(0);
            m_Idle = GetTransitionAt(0);
        }
    }
}
