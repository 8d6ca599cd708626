/*
 * Binds the reload panel of the tower overlay: a background image, the fill-bar image whose
 * fillAmount the overlay sets to reload progress, and two transitions, all fetched by child or
 * transition index.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_TowerHUD_Reload : GComponent
    {
        public GImage m_n33;
        public GImage m_Bar_Replace;
        public Transition m_ReplaceItem;
        public Transition m_Replace;
        public const string URL = "ui://rkteh6xhmxsp130";

        public static UI_C_TowerHUD_Reload CreateInstance()
        {
            return (UI_C_TowerHUD_Reload)UIPackage.CreateObject("PelreroBattleUI", "C_TowerHUD_Reload");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_n33 = (GImage)GetChildAt(0);
            m_Bar_Replace = (GImage)GetChildAt(1);
            m_ReplaceItem = GetTransitionAt(0);
            m_Replace = GetTransitionAt(1);
        }
    }
}
