/*
 * Lists every game upgrade from Game.Upgrade in a pooled list and shows a message box for the
 * entry under the pointer. Reload sorts the upgrades and attaches rollover and rollout handlers to
 * each cell. OnUpdate calls Game.GetUpgradeRemind each time the component updates.
 */
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    using System.Collections.Generic;
    using UnityEngine;
    using Utility;

    public class UI_Btn_MainPage_Upgrade : GComponent
    {
        public GImage m_n31;
        public GList m_List_Upgrade;
        public UI_C_Upgrade_Message m_C_Message;
        public Transition m_Show;
        public Transition m_Hide;
        public const string URL = "ui://jsuuai76hf0j166";

        public static UI_Btn_MainPage_Upgrade CreateInstance()
        {
            return (UI_Btn_MainPage_Upgrade)UIPackage.CreateObject("PelreroUI", "Btn_MainPage_Upgrade");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n31 = (GImage)GetChildAt(0);
            m_List_Upgrade = (GList)GetChildAt(1);
            m_C_Message = (UI_C_Upgrade_Message)GetChildAt(2);
            m_Show = GetTransitionAt(0);
            m_Hide = GetTransitionAt(1);
        }

        Pelrero.Gameplay.Game Game => Main.Game;
        Pelrero.Gameplay.Battle Battle => Main.Battle;

        protected override void OnUpdate()
        {
            base.OnUpdate();
            // Called on each update of this component, and its return value is not used here.
            Game.GetUpgradeRemind();
        }

        public void Reload()
        {
            m_List_Upgrade.RemoveChildrenToPool();
            var upgradeListAll = new List<Pelrero.Gameplay.GameUpgrade>();
            foreach (var upgrade in Game.Upgrade.GameUpgradeDict.Values)
            {
                upgradeListAll.Add(upgrade);
            }
            // Upgrades with CurrentLevel above zero come first, because k.CompareTo(v) orders true
            // before false. Within each group, NaturalComparator orders them by Setting.Key.
            upgradeListAll.Sort((l, r) =>
            {
                var v = l.CurrentLevel > 0;
                var k = r.CurrentLevel > 0;
                if (v != k) return k.CompareTo(v);
                return NaturalComparator.Compare(l.Setting.Key, r.Setting.Key);
            });
            foreach (var upgrade in upgradeListAll)
            {
                var cell = (UI_C_Upgrade_Power)m_List_Upgrade.AddItemFromPool("ui://jsuuai76hj98172");
                cell.SetAll(upgrade);
                // Clearing first stops a pooled cell from keeping handlers added by an earlier
                // Reload.
                cell.onRollOver.Clear();
                // Each lambda captures that iteration's upgrade, so every cell fills the message
                // box with its own data.
                cell.onRollOver.Add(() =>
                {
                    m_C_Message.Show();
                    m_C_Message.SetMessageBox(upgrade);
                });
                cell.onRollOut.Clear();
                cell.onRollOut.Add(() =>
                {
                    m_C_Message.Hide();
                });
            }
            return;
        }
    }
}
