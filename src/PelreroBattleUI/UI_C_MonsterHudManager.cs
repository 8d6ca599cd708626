/*
 * Keeps one HP widget per monster, drawing widgets from the list's pool and tracking them in a
 * dictionary keyed by monster. GetOrAddMonsterHPHud creates a widget hidden, ShowMonsterHP
 * refreshes and shows it, and OnUpdate then refreshes it every frame while visible. Show, Hide and
 * Remove do nothing for a monster never added, so GetOrAdd must come first.
 */
using Pelrero.Gameplay;
using Pelrero.MonsterSystem;
using FairyGUI;
using System.Collections.Generic;
using UnityEngine;

/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

namespace PelreroBattleUI
{
    public class UI_C_MonsterHudManager : GComponent
    {
        public GList m_List_HP;
        public const string URL = "ui://rkteh6xheh40b207";

        public static UI_C_MonsterHudManager CreateInstance()
        {
            return (UI_C_MonsterHudManager)UIPackage.CreateObject("PelreroBattleUI", "C_MonsterHudManager");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_List_HP = (GList)GetChildAt(0);
        }

        /// <summary>
        /// Each monster maps to one widget; repeated GetOrAdd calls return the same widget instead
        /// of adding another.
        /// </summary>
        private Dictionary<Monster, UI_C_EnemyHp> m_monsterHPHudDict = new();
        public UI_C_EnemyHp GetOrAddMonsterHPHud(Monster monster)
        {
            if (m_monsterHPHudDict.TryGetValue(monster, out var hUD))
                return hUD;
            hUD = (UI_C_EnemyHp)m_List_HP.AddItemFromPool("ui://rkteh6xhshyyb1zl");
            hUD.visible = false;
            m_monsterHPHudDict.Add(monster, hUD);
            return hUD;
        }

        public void RemoveMonsterHPHud(Monster monster)
        {
            if (!m_monsterHPHudDict.TryGetValue(monster, out var hUD))
                return;
            // The widget goes back to the pool and its entry is dropped together, so no entry is
            // left pointing at a recycled widget.
            m_List_HP.RemoveChildToPool(hUD);
            m_monsterHPHudDict.Remove(monster);
        }

        public void ShowMonsterHP(Monster monster)
        {
            if (!m_monsterHPHudDict.TryGetValue(monster, out var hUD))
                return;
            // Refreshed before it becomes visible, so the first shown frame has current HP and
            // position rather than stale ones.
            UpdateMonsterHPUI(hUD, monster);
            hUD.visible = true;
        }

        public void HideMonsterHP(Monster monster)
        {
            if (!m_monsterHPHudDict.TryGetValue(monster, out var hUD))
                return;
            hUD.visible = false;
        }

        protected override void OnUpdate()
        {
            foreach (var pair in m_monsterHPHudDict)
            {
                var monster = pair.Key;
                var hUD = pair.Value;
                // Hidden widgets are skipped, so only shown HUDs get the per-frame HP and position
                // update.
                if (!hUD.visible)
                    continue;
                UpdateMonsterHPUI(hUD, monster);
            }
            base.OnUpdate();
        }

        private void UpdateMonsterHPUI(UI_C_EnemyHp monsterHPUI,Monster monster)
        {
            monsterHPUI.SetHP(monster.HP, monster.HP_Max);
            monsterHPUI.UpdatePositionAndColor(monster.GetPosition());
        }

        public void Clear()
        {
            m_List_HP.RemoveChildrenToPool();
            m_monsterHPHudDict.Clear();
        }
    }
}
