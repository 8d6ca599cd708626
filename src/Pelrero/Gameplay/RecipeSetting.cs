/*
 * Pairs each authored recipe object with a runtime Setting wrapper that exposes its fields as
 * read-only properties. A recipe holds a target construct, an ordered list of ingredient slots and
 * a list of limits. OnInit turns the nested slot and limit objects into their Setting forms once.
 * Allow then checks a candidate ingredient list position by position against those slots. Each
 * slot accepts either one exact construct, optionally replaced by a higher-level turret of the
 * same category, or any base turret that passes its category and level filters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UnityEngine;
using Utility;
using Utility.SettingSystem;
using Pelrero.ConstructSystem;
using Pelrero.TurretSystem;

namespace Pelrero.Gameplay
{
	/// <summary>
	/// Authored data for one recipe; RecipeSetting reads these fields through its properties.
	/// </summary>
	public class RecipeSettingObject : SettingScriptableObject<RecipeSetting>
	{
		public ConstructSettingObject targetSettingObject;

		public string description;

		public bool needUnlock;

		/// <summary>
		/// Limits and slots are kept in authored order, and RecipeSetting.Allow matches slots to
		/// ingredients by index.
		/// </summary>
		public List<RecipeLimitSettingObject> limitSOList = new List<RecipeLimitSettingObject>();

		public List<RecipeSlotSettingObject> slots = new List<RecipeSlotSettingObject>();

		/// <summary>
		/// When set, crafting can keep growing the slot list by appending copies of repeatSlot once
		/// all slots are filled.
		/// </summary>
		public bool unlimitNumber;

		public RecipeSlotSettingObject repeatSlot;

		public double moneyCost;

		public double moneyCostReducePerTurret;

		public bool isTextFormula;
	}

	public class RecipeSetting : Setting<RecipeSettingObject>
	{
		/// <summary>
		/// Resolves the referenced construct object to its setting on every access through
		/// GetSetting(false), the same lookup used for slots.
		/// </summary>
		public ConstructSetting TargetSetting
		{
			get
			{
				ConstructSettingObject obj = base.SettingObject.targetSettingObject;
				return obj.GetSetting(false);
			}
		}

		public string Description => base.SettingObject.description;

		public bool NeedUnlock => base.SettingObject.needUnlock;

		public ReadOnlyCollection<RecipeLimitSetting> LimitSettings { get; private set; }

		public ReadOnlyCollection<RecipeSlotSetting> Slots { get; private set; }

		public bool UnlimitNumber => base.SettingObject.unlimitNumber;

		public RecipeSlotSetting RepeatSlot
		{
			get
			{
				RecipeSlotSettingObject obj = base.SettingObject.repeatSlot;
				return obj.GetSetting(false);
			}
		}

		public double MoneyCost => base.SettingObject.moneyCost;

		public double MoneyCostReducePerTurret => base.SettingObject.moneyCostReducePerTurret;

		public bool IsTextFormula => base.SettingObject.isTextFormula;

		/// <summary>
		/// Runs base initialisation first, then builds the read-only limit and slot collections.
		/// Until this has run, LimitSettings and Slots are null.
		/// </summary>
		protected override void OnInit()
		{
			base.OnInit();
			LimitSettings = SettingUtility.TakeSettings<RecipeLimitSetting>(base.SettingObject.limitSOList, false, false).ToReadOnly();
			Slots = SettingUtility.TakeSettings<RecipeSlotSetting>(base.SettingObject.slots, false, false).ToReadOnly();
		}

		/// <summary>
		/// Order matters: list[i] must satisfy Slots[i]. For example, if the slots expect [A, B],
		/// the list [B, A] can fail where [A, B] passes. If the counts differ, for example 3 slots
		/// and 2 constructs, the result is false at once.
		/// </summary>
		public bool Allow(List<ConstructSetting> list, bool enableHighLevelReplacement)
		{
			if (Slots.Count != list.Count)
			{
				return false;
			}
			for (int i = 0; i < Slots.Count; i++)
			{
				if (!Slots[i].Allow(list[i], enableHighLevelReplacement))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns false when the recipe has no limits.
		/// </summary>
		public bool ContainsLimitType(RecipeLimitTypes limitType)
		{
			return LimitSettings.Any((RecipeLimitSetting s) => s.LimitType == limitType);
		}

		public string GetDescription()
		{
			return Description;
		}

		/// <summary>
		/// The formula text comes from the target turret's own setting, not from the slots.
		/// </summary>
		public string GetLocalRecipe()
		{
			return TargetSetting.TurretSetting.GetLocalFormula();
		}
	}

	[Serializable]
	public class RecipeSlotSettingObject : SettingObject<RecipeSlotSetting>
	{
		public ConstructSettingObject ingredientSettingObject;

		public CategoryLimitTypes categoryLimitType;

		public Turret.Category category;

		public LevelLimitTypes levelLimitType;

		public int level;

		/// <summary>
		/// Defaults to true, so a new slot matches one exact ingredient unless it is switched to
		/// filter mode.
		/// </summary>
		public bool specificSetting = true;
	}

	public class RecipeSlotSetting : Setting<RecipeSlotSettingObject>
	{
		public bool SpecificSetting => base.SettingObject.specificSetting;

		public ConstructSetting IngredientSetting
		{
			get
			{
				ConstructSettingObject obj = base.SettingObject.ingredientSettingObject;
				return obj?.GetSetting(false);
			}
		}

		public CategoryLimitTypes CategoryLimitType => base.SettingObject.categoryLimitType;

		public Turret.Category Category => base.SettingObject.category;

		public LevelLimitTypes LevelLimitType => base.SettingObject.levelLimitType;

		public int Level => base.SettingObject.level;

		/// <summary>
		/// A null setting, a construct without a turret, or a turret that is not a base turret is
		/// always rejected before any slot rule is checked.
		/// </summary>
		public bool Allow(ConstructSetting setting, bool enableHighLevelReplacement)
		{
			TurretSetting turretSetting = setting?.TurretSetting;
			if (turretSetting == null || !turretSetting.IsBaseTurret())
			{
				return false;
			}
			if (SpecificSetting)
			{
				// Identity comparison: only the very same ConstructSetting instance matches, not
				// an equal copy.
				if (ReferenceEquals(IngredientSetting, setting))
				{
					return true;
				}
				// With replacement enabled, a same-category turret of higher level than the named
				// ingredient is also accepted.
				if (enableHighLevelReplacement && turretSetting.IsSameCategoryAndHigherLevel(IngredientSetting.TurretSetting))
				{
					return true;
				}
				return false;
			}
			// In filter mode, category and level must both pass. An enum value not handled here
			// throws NotImplementedException instead of being accepted.
			switch (CategoryLimitType)
			{
			case CategoryLimitTypes.None:
				break;
			case CategoryLimitTypes.Specific:
				if (turretSetting.Category != Category)
				{
					return false;
				}
				break;
			default:
				throw new NotImplementedException();
			}
			switch (LevelLimitType)
			{
			case LevelLimitTypes.None:
				break;
			case LevelLimitTypes.Specific:
				// An exact level always passes. A different level passes only if replacement is on
				// and the turret is higher. Example with Level 2: a turret at level 3 passes with
				// replacement on (2 >= 3 is false) and fails with it off; a turret at level 1
				// fails either way (2 >= 1).
				if (turretSetting.Level != Level && (!enableHighLevelReplacement || Level >= turretSetting.Level))
				{
					return false;
				}
				break;
			default:
				throw new NotImplementedException();
			}
			return true;
		}

		/// <summary>
		/// Filter-mode slots have no single ingredient, so they show "?".
		/// </summary>
		public string GetName()
		{
			if (SpecificSetting)
			{
				return IngredientSetting.GetTitle();
			}
			return "?";
		}

		/// <summary>
		/// Returns null when no ingredient object is assigned.
		/// </summary>
		public Texture2D GetIcon()
		{
			return IngredientSetting?.Icon;
		}
	}

	[Serializable]
	public class RecipeLimitSettingObject : SettingObject<RecipeLimitSetting>
	{
		public RecipeLimitTypes limitType;

		public int targetLevel;
	}

	/// <summary>
	/// Read-only view of one limit entry; RecipeSetting.ContainsLimitType searches these by
	/// LimitType.
	/// </summary>
	public class RecipeLimitSetting : Setting<RecipeLimitSettingObject>
	{
		public RecipeLimitTypes LimitType => base.SettingObject.limitType;

		public int TargetLevel => base.SettingObject.targetLevel;
	}
}
