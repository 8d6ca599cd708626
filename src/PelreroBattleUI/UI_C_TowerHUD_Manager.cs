/*
 * Keeps one ammunition overlay for each HUD-enabled turret on the battle map, taking overlays from
 * an object pool instead of creating new ones. ReloadUI first returns all current overlays to the
 * pool, then collects the map's turrets and attaches a pooled overlay to each non-null turret
 * whose setting does not disable the HUD. UpdateUI forwards a refresh to each tracked overlay. The
 * m_HUDs list is the only record of what is attached, so Clear and UpdateUI reach only overlays
 * added through ReloadUI.
 */
using FairyGUI;
using FairyGUI.Utils;
using Pelrero;
using Pelrero.TurretSystem;
using Pelrero.Gameplay;
using System.Collections.Generic;
using Utility;

namespace PelreroBattleUI
{
    public class UI_C_TowerHUD_Manager : GComponent
    {
        public GList m_List_HUD;
        public const string URL = "ui://rkteh6xhoglu138";
        private GObjectPool m_pool;
        private List<UI_C_TowerHUD> m_HUDs = new List<UI_C_TowerHUD>();

        private Battle Battle => Main.Battle;

        public static UI_C_TowerHUD_Manager CreateInstance()
        {
            return (UI_C_TowerHUD_Manager)UIPackage.CreateObject("PelreroBattleUI", "C_TowerHUD_Manager");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_List_HUD = (GList)GetChildAt(0);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            Pool_Init();
        }

        public void Show() { visible = true; }
        public void Hide() { visible = false; }

        // customize

        public void ReloadUI()
        {
            Clear();
            using (var ls = Buffers.SpawnList<Turret>(null))
            {
                Battle.ConstructLogic.CollectTurretOnMap(ls, null);
                foreach (var turret in ls)
                {
                    if (turret != null
                        && !turret.Setting.DisableHud)
                    {
                        // The overlay is attached before SetTurret, which fills it and positions
                        // it at once, so it appears filled in the frame it is added.
                        var hud = (UI_C_TowerHUD)Pool_Get(UI_C_TowerHUD.URL);
                        AddChild(hud);
                        hud.SetTurret(turret);
                        m_HUDs.Add(hud);
                    }
                }
            }
        }

        public void Clear()
        {
            foreach (var hud in m_HUDs)
            {
                hud.RemoveFromParent();
                // It is detached first and then handed back, so the pool can reuse it in the next
                // ReloadUI.
                Pool_Return(hud);
            }
            m_HUDs.Clear();
        }

        public void UpdateUI()
        {
            foreach (var hud in m_HUDs)
            {
                hud.UpdateUI();
            }
        }

        // pool

        private void Pool_Init()
        {
            // Objects returned to this pool are parked under this component's transform.
            m_pool = new GObjectPool(container.cachedTransform);
        }

        private GObject Pool_Get(string url)
        {
            return m_pool.GetObject(url);
        }

        private void Pool_Return(GObject obj)
        {
            m_pool.ReturnObject(obj);
        }
    }
}
