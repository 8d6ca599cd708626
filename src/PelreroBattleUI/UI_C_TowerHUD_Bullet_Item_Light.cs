/*
 * Binds the light sub-component of the bullet graphic. It holds one graph child and one show
 * transition, both looked up by index, and adds no logic of its own.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_TowerHUD_Bullet_Item_Light : GComponent
    {
        public GGraph m_n42;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhgrwub29p";

        public static UI_C_TowerHUD_Bullet_Item_Light CreateInstance()
        {
            return (UI_C_TowerHUD_Bullet_Item_Light)UIPackage.CreateObject("PelreroBattleUI", "C_TowerHUD_Bullet_Item_Light");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_n42 = (GGraph)GetChildAt(0);
            m_Show = GetTransitionAt(0);
        }
    }
}
