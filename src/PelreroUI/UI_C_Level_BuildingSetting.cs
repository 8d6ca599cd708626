/*
 * A panel for picking a building plan and slot, browsing the constructs in the battle inventory
 * and saving the current layout. Show makes it visible, runs Init and subscribes to the battle's
 * place and remove events so that the inventory list is rebuilt after every change, and Hide
 * removes those subscriptions. Init wires the four plan buttons and the save button, then fires
 * clicks on the button for the current plan and on the item for the current slot. Picking a plan
 * keeps the current slot, rebinds every slot item, rebuilds the inventory list and clicks the
 * current slot item.
 */
using FairyGUI;
using static PelreroUI.UI_C_Level_BuildingSetting_Element_Tips;
using FairyGUI.Utils;
using UnityEngine;
using Pelrero.ConstructSystem;
using Pelrero.Gameplay;
using Pelrero;
using System.Linq;
using Utility.GridSystem;

namespace PelreroUI
{
    public partial class UI_C_Level_BuildingSetting : GComponent
    {
        public UI_C_Level_BuildingSetting_Element_Tips m_n132;
        public GGraph m_n131;
        public GGraph m_n115;
        public GTextField m_n67;
        public GTextField m_Text_MaxPoint;
        public GGraph m_n116;
        public GList m_C_SlotsList;
        public GGraph m_n121;
        public GGraph m_n126;
        public GTextField m_n127;
        public UI_C_Level_BuiidingSetting_Plan m_C_Plan;
        public GImage m_n172;
        public GTextField m_Text_CurPoint;
        public GList m_C_ConstructList;
        public GComponent m_C_SaveButton;
        public Transition m_C;
        public Transition m_D;
        public const string URL = "ui://jsuuai76uegab244";

        public static UI_C_Level_BuildingSetting CreateInstance()
        {
            return (UI_C_Level_BuildingSetting)UIPackage.CreateObject("PelreroUI", "C_Level_BuildingSetting");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n132 = (UI_C_Level_BuildingSetting_Element_Tips)GetChildAt(0);
            m_n131 = (GGraph)GetChildAt(1);
            m_n115 = (GGraph)GetChildAt(2);
            m_n67 = (GTextField)GetChildAt(3);
            m_Text_MaxPoint = (GTextField)GetChildAt(4);
            m_n116 = (GGraph)GetChildAt(5);
            m_C_SlotsList = (GList)GetChildAt(6);
            m_n121 = (GGraph)GetChildAt(7);
            m_n126 = (GGraph)GetChildAt(8);
            m_n127 = (GTextField)GetChildAt(9);
            m_C_Plan = (UI_C_Level_BuiidingSetting_Plan)GetChildAt(10);
            m_n172 = (GImage)GetChildAt(11);
            m_Text_CurPoint = (GTextField)GetChildAt(12);
            m_C_ConstructList = (GList)GetChildAt(13);
            m_C_SaveButton = (GComponent)GetChildAt(14);
            m_C = GetTransitionAt(0);
            m_D = GetTransitionAt(1);
        }

        /// <summary>
        /// Each Show adds one subscription per event, so Show should be paired with Hide; two Shows
        /// without a Hide would rebuild the list twice per change.
        /// </summary>
        public void Show()
        {
            this.visible = true;
            Init();
            Main.Battle.onPlaceConstruct += OnConstructChanged;
            Main.Battle.onRemoveConstruct += OnConstructChanged;
        }

        public void Hide()
        {
            this.visible = false;
            Main.Battle.onPlaceConstruct -= OnConstructChanged;
            Main.Battle.onRemoveConstruct -= OnConstructChanged;
        }

        /// <summary>
        /// The construct argument is ignored: any placement or removal rebuilds the whole inventory
        /// list.
        /// </summary>
        private void OnConstructChanged(Construct _)
        {
            SetConstructInventory();
        }
        
        public void Init()
        {
            SetPlanList();
            SetSaveButton();

            switch (CustomPlatform.CurrentPlanIndex)
            {
                // Plan index 0 and any value outside 1 to 3 land here, so an index of 5 falls back
                // to the first plan button.
                default:
                    m_C_Plan.m_n171.FireClick(enableEffect: true, false);
                    break;
                case 1:
                    m_C_Plan.m_n172.FireClick(enableEffect: true, false);
                    break;
                case 2:
                    m_C_Plan.m_n173.FireClick(enableEffect: true, false);
                    break;
                case 3:
                    m_C_Plan.m_n174.FireClick(enableEffect: true, false);
                    break;
            }
            (m_C_SlotsList.GetChildAt(CustomPlatform.CurrentSlotIndex) as UI_C_Level_BuidingSetting_Prefab_Item)?.FireClick(true, false);
        }

        #region OnClick
        private void SetPlanList()
        {
            // Each button is cleared before its handler is added, so repeated Init calls leave one
            // handler per button. Button order maps to plans 0 to 3.
            m_C_Plan.m_n171.onClick.Clear();
            m_C_Plan.m_n171.onClick.Add(() => OnClickPlan(0));
            m_C_Plan.m_n172.onClick.Clear();
            m_C_Plan.m_n172.onClick.Add(() => OnClickPlan(1));
            m_C_Plan.m_n173.onClick.Clear();
            m_C_Plan.m_n173.onClick.Add(() => OnClickPlan(2));
            m_C_Plan.m_n174.onClick.Clear();
            m_C_Plan.m_n174.onClick.Add(() => OnClickPlan(3));
        }

        private void SetSlotsList()
        {
            // Slots are numbered by list position: with three items they become slots 0, 1 and 2
            // of the current plan.
            for (int i = 0; i < m_C_SlotsList.numItems; i++)
            {
                (m_C_SlotsList.GetChildAt(i) as UI_C_Level_BuidingSetting_Prefab_Item)?.SetItem(CustomPlatform.CurrentPlanIndex, i, SetConstructInventory);
            }
        }

        private void SetConstructInventory()
        {
            var constructs = Main.Battle.ConstructLogic.Inventory.Items;
            Debug.Log(constructs.Count);
            // Returning all children to the pool first makes the list hold exactly one entry per
            // inventory item instead of appending to the old ones.
            m_C_ConstructList.RemoveChildrenToPool();
            foreach (var construct in constructs)
            {
                var ccc = (this.m_C_ConstructList.AddItemFromPool("ui://jsuuai76bomrzb2vz") as UI_Btn_ItemBuilding);
                if (ccc != null)
                {
                    ccc.m_Loader_Building.url = ResourceManager.Inst.GetTextureUrl(construct.Setting.Icon);
                    ccc.m_Text_DevName.text = construct.Setting.GetLocalName();
                    ccc.onClick.Clear();
                    // The foreach variable is fresh on each iteration, so each button's handler
                    // captures its own construct.
                    ccc.onClick.Add(() =>
                    {
                        // Clicking the construct that is already being placed clears the
                        // selection; clicking any other construct makes it the one being placed.
                        if (Main.Battle.StageConstructLogic.PlacingConstruct == construct)
                        {
                            Main.Battle.StageConstructLogic.SetPlacingConstruct(null);
                        }
                        else
                        {
                            Main.Battle.StageConstructLogic.SetPlacingConstruct(construct);
                        }
                    });
                }
            }
        }

        private void OnClickPlan(int planIndex)
        {
            var battle = Main.Battle;
            // The slot index is kept while the plan changes: on slot 2, picking the fourth button
            // sets plan 3, slot 2.
            CustomPlatform.SetCurrentCustomPlatformIndex(planIndex, CustomPlatform.CurrentSlotIndex);
            SetSlotsList();
            SetConstructInventory();
            (m_C_SlotsList.GetChildAt(CustomPlatform.CurrentSlotIndex) as UI_C_Level_BuidingSetting_Prefab_Item)?.FireClick(true, true);
        }

        private void SetSaveButton()
        {
            // This is the only place the save button is made visible; when the flag is false, its
            // visibility is left unchanged.
            if (UICenter.IsTestUIDisplay == true)
            {
                m_C_SaveButton.visible = true;
            }

            this.m_C_SaveButton.onClick.Clear();
            this.m_C_SaveButton.onClick.Add(() =>
            {
                // On failure, the reason returned through errorType is only logged as a warning.
                if (CustomPlatform.TrySaveCurrentCustomPlatform(out var errorType) == true)
                {
                    Debug.Log("Save Success");
                }
                else
                {
                    Debug.LogWarning(errorType);
                }
            });
        }
        #endregion
    }
}
