/*
 * Draws a small overlay above one turret showing its ammunition: a current/maximum text, a row of
 * up to ten bullet icons, and a reload panel with a fill bar. SetTurret must be called before
 * UpdateUI, because UpdateUI reads the stored turret without a null check. SetTurret builds the
 * icon row once from the magazine size. Each later UpdateUI either marks icons as loaded or spent
 * by the current count, or, while reloading, shows the panel, resets every icon and sets the bar
 * fill. Every UpdateUI also moves the overlay to the turret's projected screen position.
 */
using System;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero;
using Pelrero.TurretSystem;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_TowerHUD : GComponent
    {
        public UI_C_TowerHUD_Reload m_C_Replace_Tip;
        public GList m_List_Bullets;
        public GTextField m_Text_BulletNum;
        public const string URL = "ui://rkteh6xhmxsp12z";

        /// <summary>
        /// Turret whose ammunition this overlay mirrors; it stays null until SetTurret runs.
        /// </summary>
        private Turret m_turret;

        public static UI_C_TowerHUD CreateInstance()
        {
            return (UI_C_TowerHUD)UIPackage.CreateObject("PelreroBattleUI", "C_TowerHUD");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Children are taken by index, so these casts only hold while the package layout keeps
            // this child order.
            m_C_Replace_Tip = (UI_C_TowerHUD_Reload)GetChildAt(0);
            m_List_Bullets = (GList)GetChildAt(1);
            m_Text_BulletNum = (GTextField)GetChildAt(2);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // With touchable off, the overlay takes no pointer input of its own.
            touchable = false;
        }

        // custom

        public void SetTurret(Turret turret)
        {
            m_turret = turret;
            // The icon row is built only here; later refreshes restyle existing icons, so the
            // number of icons follows the magazine size read at this call.
            SetBullet(m_turret.BulletNumber, m_turret.MagazineSize);
            UpdateUI();
        }

        public void UpdateUI()
        {
            if (m_turret.State == Turret.States.Reload)
            {
                ShowReload();
                ReloadBullet();
                SetReloadProgress(m_turret.TimeOfReloading, m_turret.ReloadTime);
            }
            else
            {
                UpdateBullet(m_turret.BulletNumber, m_turret.MagazineSize);
                HideReload();
            }

            // Unity screen y grows upward while FairyGUI global y grows downward, so y is flipped
            // before converting into GRoot local space.
            Vector3 point = Camera.main.WorldToScreenPoint(m_turret.construct.GetCenterPosition());
            point.y = Screen.height - point.y;
            position =
                GRoot.inst.GlobalToLocal(new Vector2(point.x, point.y));
        }

        private void ShowReload()
        {
            m_C_Replace_Tip.visible = true;
        }

        private void HideReload()
        {
            m_C_Replace_Tip.visible = false;
        }

        private void SetReloadProgress(float cur, float max)
        {
            // The fill is the ratio of elapsed to total reload time; 1.5 s into a 3 s reload gives
            // 0.5.
            m_C_Replace_Tip.m_Bar_Replace.fillAmount = cur / max;
        }

        private void SetBullet(int current, int max)
        {
            m_Text_BulletNum.SetVar("cur", current.ToString()).SetVar("max", max.ToString()).FlushVars();
            m_List_Bullets.RemoveChildrenToPool();

            // Icons are capped at ten, so a magazine of 30 shows ten icons while the text still
            // reads, for example, 12/30.
            for (int i = 0; i < Math.Min(max, 10); i++)
            {
                var bullet = m_List_Bullets.AddItemFromPool(UI_C_TowerHUD_Bullet_Item.URL) as UI_C_TowerHUD_Bullet_Item;
                // Scaling by MainTimeScale / ReloadTime stretches the transition with the reload:
                // a ReloadTime of 2 and a main scale of 1 give 0.5, so a transition authored for
                // one second lasts two.
                bullet.m_Replace.timeScale = 1f / m_turret.ReloadTime * Main.MainTimeScale;
            }
        }

        private void UpdateBullet(int current, int max)
        {
            m_Text_BulletNum.SetVar("cur", current.ToString()).SetVar("max", max.ToString()).FlushVars();

            for (int i = 0; i < m_List_Bullets.numItems; i++)
            {
                var bullet = m_List_Bullets.GetChildAt(i) as UI_C_TowerHUD_Bullet_Item;
                bullet.m_Replace.timeScale = 1f / m_turret.ReloadTime * Main.MainTimeScale;
                // The first `current` icons get state 0 and the rest get state 1: with 3 bullets
                // and 10 icons, icons 0–2 are 0 and 3–9 are 1; if current exceeds the icon count,
                // all are 0.
                if (i < current)
                {
                    bullet.m_State.SetSelectedIndex(0);
                }
                else
                {
                    bullet.m_State.SetSelectedIndex(1);
                }
            }
        }

        private void ReloadBullet()
        {
            foreach (GObject o in m_List_Bullets.GetChildren())
            {
                var bullet = (UI_C_TowerHUD_Bullet_Item)o;
                bullet.m_Replace.timeScale = 1f / m_turret.ReloadTime * Main.MainTimeScale;
                // During a reload every icon is set back to state 0, the same state UpdateBullet
                // uses for loaded rounds.
                bullet.m_State.SetSelectedIndex(0);
            }
        }
    }
}
