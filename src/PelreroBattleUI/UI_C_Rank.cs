/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;
using System.Collections.Generic;
using System.Linq;
using Utility;
using Pelrero;
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
    public partial class UI_C_Rank : GComponent
    {
        /// <summary>
        /// Children and transitions are bound by position in ConstructFromXML, so each cast depends
        /// on the package's child order: graph at 0, rank button component at 1, image at 2, then
        /// Hide at transition 0 and Show at 1.
        /// </summary>
        public GGraph m_BackGround;
        public UI_Btn_Rank_Cur m_List_Ranks;
        public GImage m_n2;
        public Transition m_Hide;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhg6p59p";

        public static UI_C_Rank CreateInstance()
        {
            return (UI_C_Rank)UIPackage.CreateObject("PelreroBattleUI", "C_Rank");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_BackGround = (GGraph)GetChildAt(0);
            m_List_Ranks = (UI_Btn_Rank_Cur)GetChildAt(1);
            m_n2 = (GImage)GetChildAt(2);
            m_Hide = GetTransitionAt(0);
            m_Show = GetTransitionAt(1);
        }

        /// <summary>
        /// Reads Main.Battle on every access, so it always refers to whichever battle is current
        /// when the property is read.
        /// </summary>
        public Battle Battle => Main.Battle;

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            //功能初始化
            visible = false;
        }

        public void AdjustRank()
        {
            float height = UICenter.View_Battle_Main.m_C_Rank.height;
        }

        //UI
        protected override void OnUpdate()
        {
            base.OnUpdate();
            // This runs every frame, so GetMouseButtonDown fires once per right-button press, and
            // only while the pointer is over the rank button itself or its inner list.
            if (GRoot.inst.touchTarget == m_List_Ranks || GRoot.inst.touchTarget == m_List_Ranks.m_List_Rank_Cur)
            {
                if (UnityEngine.Input.GetMouseButtonDown(1))
                {
                    Battle.UIFSMLogic.SendSignal("ClickMenu_Rank");
                }
            }
        }

        public void Show()
        {
            visible = true;
        }

        public void Hide()
        {
            visible = false;
        }

        public void UpdateUI()
        {
            ReloadRankWave();
        }

        private void ReloadRankWave()
        {
            GList rankCurrent = m_List_Ranks.m_List_Rank_Cur;
            // Returns the previous bars to the pool so the AddItemFromPool calls below can reuse
            // them instead of building new items.
            rankCurrent.RemoveChildrenToPool();
            using (Buffers.List<DamageData> damageDataList = Buffers.SpawnList<DamageData>())
            {
                Battle.CollectWaveAllDamageDataList(damageDataList);
                // maxDamage reads element 0, which is the largest entry only because of this sort
                // order.
                damageDataList.Sort(DamageData.Greater);
                double totalDamage = damageDataList.Select(item => item.damage).Sum();
                // An empty list gives total 0 and max 0 and adds no bars. For example, damages 300
                // and 100 give total 400 and max 300, and both bars receive those same two values.
                double maxDamage = damageDataList.IsNullOrEmpty() ? 0 : damageDataList[0].damage;
                foreach (var item in damageDataList)
                {
                    UI_Bar_TowerRank_Item bar = (UI_Bar_TowerRank_Item)rankCurrent.AddItemFromPool("ui://rkteh6xhle407a");
                    bar.SetDamageData(item, totalDamage, maxDamage);
                }
            }
        }

        /// <summary>
        /// Same pipeline as ReloadRankWave, but it gathers level-wide damage through
        /// CollectLevelAllDamageDataList.
        /// </summary>
        private void ReloadRankLevel()
        {
            GList rankCurrent = m_List_Ranks.m_List_Rank_Cur;
            rankCurrent.RemoveChildrenToPool();
            using (Buffers.List<DamageData> damageDataList = Buffers.SpawnList<DamageData>())
            {
                Battle.CollectLevelAllDamageDataList(damageDataList);
                damageDataList.Sort(DamageData.Greater);
                double totalDamage = damageDataList.Select(item => item.damage).Sum();
                double maxDamage = damageDataList.IsNullOrEmpty() ? 0 : damageDataList[0].damage;
                foreach (var item in damageDataList)
                {
                    UI_Bar_TowerRank_Item bar = (UI_Bar_TowerRank_Item)rankCurrent.AddItemFromPool("ui://rkteh6xhle407a");
                    bar.SetDamageData(item, totalDamage, maxDamage);
                }
            }
        }

        public void Init()
        {
        }
    }
}
