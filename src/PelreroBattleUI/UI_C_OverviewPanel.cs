/*
 * Hosts the fragment panel in the battle overview and exposes show, hide and clear operations.
 * ConstructFromXML binds the single child as m_C_Fragment, ConstructFromResource then runs Init,
 * and Clear forwards to the fragment's Turret_Clear.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_OverviewPanel : GComponent
    {
        public UI_C_FragmentPanel m_C_Fragment;
        public const string URL = "ui://rkteh6xhaver1p";

        public static UI_C_OverviewPanel CreateInstance()
        {
            return (UI_C_OverviewPanel)UIPackage.CreateObject("PelreroBattleUI", "C_OverviewPanel");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_C_Fragment = (UI_C_FragmentPanel) GetChildAt(0);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            Init();
        }

        public void Show()
        {
            // Show and Hide only toggle visibility; no transition plays and no content is rebuilt.
            visible = true;
        }

        public void Hide()
        {
            visible = false;
        }

        private void Init()
        {
            Btns_Init();
        }

        public void Clear()
        {
            m_C_Fragment.Turret_Clear();
        }
        
        private void Btns_Init()
        {
        }
    }
}
