/*
 * Icon slot for a reward row, whose m_State controller selects the look. UI_C_AchievementTip_Item
 * resets the state to 0, sets 1 for a game-upgrade reward and 2 for a level-effect reward, then
 * loads the icon into m_Loader_Icon. Fields are bound by index, and the three transitions are
 * exposed but not played here.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
    public class UI_C_Achievement_Loader_Icon : GComponent
    {
        public Controller m_State;
        public GGraph m_n23;
        public GLoader m_Loader_Icon;
        public Transition m_Init;
        public Transition m_Upgrade;
        public Transition m_LevelEffect;
        public const string URL = "ui://jsuuai76nb4vb2im";

        public static UI_C_Achievement_Loader_Icon CreateInstance()
        {
            return (UI_C_Achievement_Loader_Icon)UIPackage.CreateObject("PelreroUI", "C_Achievement_Loader_Icon");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_State = GetControllerAt(0);
            m_n23 = (GGraph)GetChildAt(0);
            m_Loader_Icon = (GLoader)GetChildAt(1);
            m_Init = GetTransitionAt(0);
            m_Upgrade = GetTransitionAt(1);
            m_LevelEffect = GetTransitionAt(2);
        }
    }
}
