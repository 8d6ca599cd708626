/*
 * Binds by index the two graph children and the idle transition of the light component inside the
 * achievement tip card. UI_C_AchievementTip_Item holds one as a child; this class plays no
 * transition itself.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
    public class UI_C_AchievementTip_Light : GComponent
    {
        public GGraph m_Size;
        public GGraph m_n6;
        public Transition m_Idle;
        public const string URL = "ui://jsuuai76io0ob2ks";

        public static UI_C_AchievementTip_Light CreateInstance()
        {
            return (UI_C_AchievementTip_Light)UIPackage.CreateObject("PelreroUI", "C_AchievementTip_Light");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Size = (GGraph)GetChildAt(0);
            m_n6 = (GGraph)GetChildAt(1);
            m_Idle = GetTransitionAt(0);
        }
    }
}
