/*
 * A list-item button that stands for one saved platform slot within a plan. SetItem records the
 * plan and slot indices, shows that slot's score and installs one click handler. Each click runs
 * RefreshConstruct, which makes this slot current, refreshes the battle's building map with the
 * size for that plan and slot, and places each saved sub-construct. Only after that does the click
 * call the callback given to SetItem.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Utility;
using Pelrero.Gameplay;
using Pelrero.ConstructSystem;

namespace PelreroUI
{
    public partial class UI_C_Level_BuidingSetting_Prefab_Item : GButton
    {
        public Controller m_button;
        public GGraph m_n118;
        public GGraph m_n117;
        public GGraph m_n119;
        public GLoader m_n121;
        public GTextField m_C_Score;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToSelected;
        public Transition m_SelectedToDown;
        public Transition m_DownToSelected;
        public Transition m_DownToUp;
        public const string URL = "ui://jsuuai76uegab245";

        public static UI_C_Level_BuidingSetting_Prefab_Item CreateInstance()
        {
            return (UI_C_Level_BuidingSetting_Prefab_Item)UIPackage.CreateObject("PelreroUI", "C_Level_BuidingSetting_Prefab_Item");
        }

        public override void ConstructFromXML(XML xml)
        {
            // The base call builds the children and transitions first, so the index lookups below
            // can find them; the explicit casts throw if the package's child order or types
            // change.
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            m_n118 = (GGraph)GetChildAt(0);
            m_n117 = (GGraph)GetChildAt(1);
            m_n119 = (GGraph)GetChildAt(2);
            m_n121 = (GLoader)GetChildAt(3);
            m_C_Score = (GTextField)GetChildAt(4);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_OverToSelected = GetTransitionAt(2);
            m_SelectedToDown = GetTransitionAt(3);
            m_DownToSelected = GetTransitionAt(4);
            m_DownToUp = GetTransitionAt(5);
        }

        private int m_planIndex;
        private int m_slotIndex;

        /// <summary>
        /// May be called again on the same item, for example each time a plan is picked, and
        /// rebinds it to the new indices.
        /// </summary>
        public void SetItem(int planIndex, int slotIndex,System.Action setConstructInventory)
        {
            m_planIndex = planIndex;
            m_slotIndex = slotIndex;
            var platform=Main.Game.GetCustomPlatform(m_planIndex, m_slotIndex);
            m_C_Score.text = string.Format("评分：{0}", platform.Score);
            // Clearing first keeps exactly one handler, so repeated SetItem calls do not make one
            // click refresh several times.
            this.onClick.Clear();
            this.onClick.Add(() =>
            {
                RefreshConstruct();
                // The callback runs after every saved construct has been placed, so whatever it
                // reads already reflects the loaded slot.
                setConstructInventory?.Invoke();
            });
        }

        /// <summary>
        /// 每次点击Item，刷新Construct
        /// </summary>
        private void RefreshConstruct()
        {
            var battle = Main.Battle;
            CustomPlatform.SetCurrentCustomPlatformIndex(m_planIndex, m_slotIndex, true);
            battle.RefreshBuildingMap(CustomPlatform.GetBattleBuildingModeMapSize(CustomPlatform.CurrentPlanIndex, CustomPlatform.CurrentSlotIndex));
            var platform = Main.Game.GetCustomPlatform(CustomPlatform.CurrentPlanIndex, CustomPlatform.CurrentSlotIndex);
            // Any null link in the chain turns the comparison into null == false, which is false,
            // so a missing platform, setting or list skips placement just like an empty list.
            if (platform?.CustomConstructSetting?.SubConstructSettings?.IsNullOrEmpty() == false)
            {
                foreach (var subConstructSetting in platform.CustomConstructSetting.SubConstructSettings)
                {
                    var construct = Construct.Spawn(subConstructSetting.Setting);
                    // Saved coordinates are relative to the platform and shifted by its offset: a
                    // saved (2,0,1) with offset (5,0,5) lands at (7,0,6).
                    construct.Coord = new Utility.GridSystem.CubicGridCoord(subConstructSetting.ItemCoord + platform.Offset.ToVector3Int());
                    construct.Rotate = subConstructSetting.ItemRotate;
                    battle.ConstructLogic.PlaceConstruct(construct, newAdd: true);
                }
            }
        }
    }
}
