/*
 * Binds the nested graphic of a bullet icon: one controller, four image or graph children, a light
 * sub-component and three transitions. Each is taken by its index in the package layout, so the
 * explicit casts throw if that order changes. It adds no behaviour; the parent bullet icon holds
 * it as its second child.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_TowerHUD_Bullet_Item_Bullet : GComponent
    {
        public Controller m_State;
        public GImage m_Size;
        public GImage m_n37;
        public GGraph m_n40;
        public GImage m_n39;
        public UI_C_TowerHUD_Bullet_Item_Light m_C_Light;
        public Transition m_Expend;
        public Transition m_Replace;
        public Transition m_Init;
        public const string URL = "ui://rkteh6xhgrwub29r";

        public static UI_C_TowerHUD_Bullet_Item_Bullet CreateInstance()
        {
            return (UI_C_TowerHUD_Bullet_Item_Bullet)UIPackage.CreateObject("PelreroBattleUI", "C_TowerHUD_Bullet_Item_Bullet");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_State = GetControllerAt(0);
            m_Size = (GImage)GetChildAt(0);
            m_n37 = (GImage)GetChildAt(1);
            m_n40 = (GGraph)GetChildAt(2);
            m_n39 = (GImage)GetChildAt(3);
            m_C_Light = (UI_C_TowerHUD_Bullet_Item_Light)GetChildAt(4);
            m_Expend = GetTransitionAt(0);
            m_Replace = GetTransitionAt(1);
            m_Init = GetTransitionAt(2);
        }
    }
}
