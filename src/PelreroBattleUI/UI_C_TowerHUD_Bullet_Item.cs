/*
 * Binds the fields of one bullet icon in the tower overlay: a state controller, a size image, a
 * nested bullet graphic and three transitions, each fetched by its index in the package layout.
 * When the icon is added to the stage, its controller is set to index 0; when it is removed, the
 * controller is set to index 2. Pooled icons therefore re-enter the list in state 0, the same
 * state that UpdateBullet and ReloadBullet use for loaded rounds.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_TowerHUD_Bullet_Item : GComponent
    {
        public Controller m_State;
        public GImage m_Size;
        public UI_C_TowerHUD_Bullet_Item_Bullet m_C_Bullet;
        public Transition m_Expend;
        public Transition m_Replace;
        public Transition m_Init;
        public const string URL = "ui://rkteh6xhuku512y";

        public static UI_C_TowerHUD_Bullet_Item CreateInstance()
        {
            return (UI_C_TowerHUD_Bullet_Item)UIPackage.CreateObject("PelreroBattleUI", "C_TowerHUD_Bullet_Item");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_State = GetControllerAt(0);
            m_Size = (GImage)GetChildAt(0);
            m_C_Bullet = (UI_C_TowerHUD_Bullet_Item_Bullet)GetChildAt(1);
            m_Expend = GetTransitionAt(0);
            m_Replace = GetTransitionAt(1);
            m_Init = GetTransitionAt(2);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            onAddedToStage.Add(
                new EventCallback0(() =>
                {
                    m_State.SetSelectedIndex(0);
                })
            );

            onRemovedFromStage.Add(
                new EventCallback0(() =>
                {
                    m_State.SetSelectedIndex(2);
                })
            );
        }
    }
}
