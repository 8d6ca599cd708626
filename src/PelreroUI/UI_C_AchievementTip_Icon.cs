/*
 * Binds by index the children and idle transition of the achievement tip's icon component;
 * UI_C_AchievementTip_Item shows an achievement icon by writing the url of m_Loader_Icon.
 * CreateInstance builds it from the package, and ConstructFromXML fills the fields.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
    public class UI_C_AchievementTip_Icon : GComponent
    {
        public GGraph m_Size;
        public GLoader m_Loader_Icon;
        public GGraph m_n7;
        public GGraph m_n11;
        public Transition m_Idle;
        public const string URL = "ui://jsuuai76io0ob2kt";

        public static UI_C_AchievementTip_Icon CreateInstance()
        {
            return (UI_C_AchievementTip_Icon)UIPackage.CreateObject("PelreroUI", "C_AchievementTip_Icon");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Size = (GGraph)GetChildAt(0);
            m_Loader_Icon = (GLoader)GetChildAt(1);
            m_n7 = (GGraph)GetChildAt(2);
            m_n11 = (GGraph)GetChildAt(3);
            m_Idle = GetTransitionAt(0);
        }
    }
}
