/*
 * Binds one recipe ingredient slot button and keeps its look in step with which ingredient turrets
 * the player holds. ConstructFromXML fills the controller, child and transition fields by index.
 * SetRecipeSlotSetting must come after it: it stores the slot setting, writes the name, icon and
 * size, and hooks LightIngredients to the battle's construct gain, remove and destroy events.
 * LightIngredients scans placed and inventory turrets through GetAllTurretsConstruct and flips the
 * State controller between pages 0 and 1. The hover handlers push and pop a building tooltip on
 * the main battle view.
 */
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Pelrero;
using Pelrero.ConstructSystem;
using Pelrero.Gameplay;
using Pelrero.TurretSystem;

namespace PelreroBattleUI
{
	public class UI_Btn_RecipeIngredient : GButton
	{
		public FairyGUI.Controller m_button;
		public FairyGUI.Controller m_State;
		public FairyGUI.Controller m_Size;
		public FairyGUI.GGraph m_Img_Have;
		public FairyGUI.GGraph m_Img_Over;
		public UI_Btn_RecipeIngredient_Tip m_Img_Tip;
		public FairyGUI.GLoader m_Loader_Icon;
		public FairyGUI.GTextField m_Text_Name;
		public FairyGUI.Transition m_UpToOver;
		public FairyGUI.Transition m_OverToUp;
		public FairyGUI.Transition m_Have;
		public FairyGUI.Transition m_Null;
		public FairyGUI.Transition m_Tip;
		public FairyGUI.Transition m_TipOver;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Hide;
		public FairyGUI.Transition m_Size3;
		public FairyGUI.Transition m_Size2;
		public FairyGUI.Transition m_Size4;
		public const string URL = "ui://rkteh6xhago42b";

		public static UI_Btn_RecipeIngredient CreateInstance()
		{
			return (UI_Btn_RecipeIngredient)UIPackage.CreateObject("PelreroBattleUI", "Btn_RecipeIngredient");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Base construction must run first so the child, controller and transition lists exist
			// before the index lookups below.
			base.ConstructFromXML(xml);

			// Indices follow the component's own controller, child and transition order.
			// Reordering them in the package shifts every binding, and the casts then fail or bind
			// the wrong object.
			m_button = GetControllerAt(0);
			m_State = GetControllerAt(1);
			m_Size = GetControllerAt(2);
			m_Img_Have = (FairyGUI.GGraph)GetChildAt(0);
			m_Img_Over = (FairyGUI.GGraph)GetChildAt(1);
			m_Img_Tip = (UI_Btn_RecipeIngredient_Tip)GetChildAt(2);
			m_Loader_Icon = (FairyGUI.GLoader)GetChildAt(3);
			m_Text_Name = (FairyGUI.GTextField)GetChildAt(4);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_Have = GetTransitionAt(2);
			m_Null = GetTransitionAt(3);
			m_Tip = GetTransitionAt(4);
			m_TipOver = GetTransitionAt(5);
			m_Show = GetTransitionAt(6);
			m_Hide = GetTransitionAt(7);
			m_Size3 = GetTransitionAt(8);
			m_Size2 = GetTransitionAt(9);
			m_Size4 = GetTransitionAt(10);

		}

        /// <summary>
        /// Read through Main on every access, so it follows whichever battle Main holds at that
        /// moment.
        /// </summary>
        private Battle Battle { get => Main.Battle; }
        /// <summary>
        /// Set by SetRecipeSlotSetting. LightIngredients and HighlightIngredients dereference it,
        /// so they need that call to have happened first.
        /// </summary>
        private RecipeSlotSetting m_setting;
        public void SetRecipeSlotSetting(RecipeSlotSetting setting, int slotNum) 
        {
            m_setting = setting;
            SetName(setting.GetName());
            SetIcon(setting);
            // Set after SetIcon, so the size page does not depend on which icon case was taken.
            SetIconSize(slotNum );
            // Applies the current highlight at once instead of waiting for the first battle event.
            LightIngredients();

            // LightIngredients ignores the construct it is given and rescans every turret, so any
            // of these events causes a full refresh.
            this.Battle.onGainConstruct += LightIngredients;
            this.Battle.onRemoveConstruct += LightIngredients;
            this.Battle.onConstructDestroy += LightIngredients;

            // Clearing first means that rebinding the slot to another setting replaces the hover
            // handler instead of adding a second one.
            this.onRollOver.Clear();
            this.onRollOver.Add(() => {
                // A null IngredientSetting skips the tooltip, but the roll-out pop still runs.
                if (setting.IngredientSetting != null)
                {
                    var construct = Main.Battle.ConstructLogic.GetConstructExampleBySetting(setting.IngredientSetting);
                    UICenter.View_Battle_Main.BuildingMessage_Push(this, construct, 4);
                }
            });
            this.onRollOut.Clear();
            this.onRollOut.Add(() => {
                // Pops by this sender, which pairs it with the push made in the roll-over handler.
                UICenter.View_Battle_Main.BuildingMessage_Pop(this);
            });
            
        }

        /// <summary>
        /// Uses page 1 when any ingredient turret, placed or in inventory, has a setting equal (==)
        /// to this slot's IngredientSetting, and page 0 otherwise. Example: the slot wants setting
        /// S and the inventory holds one turret with S, so the loop returns with page 1.
        /// </summary>
        public void LightIngredients(Construct construct = null) 
        {
            foreach (var turret in this.GetAllTurretsConstruct())
                if (this.m_setting.IngredientSetting == turret.Setting)
                {
                    this.m_State.selectedIndex = 1;
                    return;
                }
            // Reached when nothing matches, which includes an empty turret list.
            this.m_State.selectedIndex = 0;
        }
        public void HighlightIngredients(IEnumerable<ConstructSetting> settings, ConstructSetting newSetting) 
        {
            // The null check short-circuits, so Allow only ever receives a non-null setting. Allow
            // is also given the battle's higher-level replacement flag.
            if (newSetting != null && this.m_setting.Allow(newSetting, this.Battle.Craft_EnableHigherLevelReplacement))
                this.m_Tip.Play();
            else
                this.m_TipOver.Play();
        }
        public void GetIsHaveTowerInBag() 
        {
            this.m_TipOver.Play();
        }
        public void CompositeHighTower() 
        {
            this.m_TipOver.Play();
        }
        /// <summary>
        /// Builds a new list on each call, never null. Placed turrets come first, then inventory
        /// turrets, and each is kept only if TurretCraft counts its setting as an ingredient.
        /// </summary>
        public List<Construct> GetAllTurretsConstruct() 
        {
            var list = new List<Construct>();
            foreach (var construct in this.Battle.ConstructLogic.Constructs.Turrets)
            {
                if (this.Battle.TurretCraft.IsIngredientSetting(construct.Setting))
                    list.Add(construct);
            }
            // Inventory turrets count as well, so a turret that is held but not placed still
            // lights the slot.
            foreach (var construct in this.Battle.ConstructLogic.Inventory.Turrets)
            {
                if (this.Battle.TurretCraft.IsIngredientSetting(construct.Setting))
                    list.Add(construct);
            }
            return list;
        }

        private void SetName(string name) 
        {
            this.m_Text_Name.text = name;
        }
        /// <summary>
        /// The first matching case wins: a specific setting, then category A, then category C, then
        /// a specific level. Example: a non-specific slot with level limit 3 shows "?3". A slot
        /// matching no case keeps its old icon and the name written by SetName.
        /// </summary>
        private void SetIcon(RecipeSlotSetting slotSetting) 
        {
            if (slotSetting.SpecificSetting) 
            {
                this.m_Loader_Icon.url = ResourceManager.Inst.GetTextureUrl(slotSetting.IngredientSetting.Icon);
                // Overwrites the name SetName has just written with the turret's short local name.
                this.m_Text_Name.text = slotSetting.IngredientSetting.TurretSetting.GetLocalShortName();
            }
            else if (!slotSetting.SpecificSetting && slotSetting.CategoryLimitType == CategoryLimitTypes.Specific && slotSetting.Category == Turret.Category.A)
            {
                // Category and level slots use fixed package icons instead of a turret texture.
                this.m_Loader_Icon.url = "ui://jsuuai76fwf1b22b";
                this.m_Text_Name.text = "A?";
            }
            else if (!slotSetting.SpecificSetting && slotSetting.CategoryLimitType == CategoryLimitTypes.Specific && slotSetting.Category == Turret.Category.C)
            {
                this.m_Loader_Icon.url = "ui://jsuuai76fwf1b22c";
                this.m_Text_Name.text = "C?";
            }
            else if (!slotSetting.SpecificSetting && slotSetting.LevelLimitType == LevelLimitTypes.Specific)
            {
                this.m_Loader_Icon.url = "ui://jsuuai76fwf1b22d";
                this.m_Text_Name.text = "?" + slotSetting.Level;
            }
        }
        private void SetIconSize(int slotNum) 
        {
            // Maps the slot count to a Size page: 2 gives 1, 3 gives 0 and 4 gives 2. Any other
            // count leaves the page as it was.
            switch (slotNum)
            {
                case 2:
                    this.m_Size.selectedIndex = 1;
                    break;
                case 3:
                    this.m_Size.selectedIndex = 0;
                    break;
                case 4:
                    this.m_Size.selectedIndex = 2;
                    break;
                default:
                    break;
            }
        }
    }
}
