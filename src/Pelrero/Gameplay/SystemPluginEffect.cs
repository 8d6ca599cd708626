/*
 * Logic object for one side, positive or negative, of a system plugin, bound to its setting and
 * owning SystemPlugin by Init. It exposes its effect level as a query property. Its actions change
 * that level or ask the battle's SystemPluginLogic to deactivate this effect or its opposite.
 * ShouldActive compares the current wave with the configured activation wave and duration.
 */
using Newtonsoft.Json;
using System;
using Utility;
using Utility.DataStruct;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.SaveSystem;
using Utility.GeneralObject;
using Pelrero.TurretSystem;

namespace Pelrero.Gameplay
{
	/// <summary>
	/// 插件逻辑对象
	/// </summary>
	[LogicDefinition("SystemPluginEffect", "系统插件效果")]
	public class SystemPluginEffect : LogicGeneralObject<SystemPluginEffect>, ILogicEntityExtension, ISavable
	{
		public const string CategoryKey = "SystemPluginEffect";

		#region Component

		[GeneralObject.Component]
		public C_LogicSettingLogic<SystemPluginEffectSetting> SettingLogic { get; } = new C_LogicSettingLogic<SystemPluginEffectSetting>();

		#endregion

		#region Enum

		[RelationEnum]
		public class Relations
		{
		}

		[PropertyEnum]
		public class Properties
		{
			#region OnQuery

			[Number("效果层数", true, true)]
			[IsLocal]
			public const string EffectLevel = nameof(EffectLevel);

			#endregion
		}

		[EventEnum]
		public class Events
		{
			#region Active

			[Event("生效时")]
			public const string OnActive = nameof(OnActive);
			[Event("停止生效前")]
			public const string OnBeforeInactive = nameof(OnBeforeInactive);

			#endregion
		}

		[ActionEnum]
		public class Actions
		{
			#region Effect

			[Action("移除效果")]
			public const string InactiveEffect = nameof(InactiveEffect);
			[Action("移除对立效果")]
			public const string InactiveOppositeEffect = nameof(InactiveOppositeEffect);
			[Action("效果等级/增加")]
			[Param_Number("delta")]
			public const string EffectLevel_Add = nameof(EffectLevel_Add);
			[Action("效果等级/设置")]
			[Param_Number("value")]
			public const string EffectLevel_Set = nameof(EffectLevel_Set);

			#endregion
		}

		public class SystemPluginEffectSaveData : BaseSaveData<SystemPluginEffect>
		{
			public SystemPluginSetting parentSystemPluginSetting;
			public bool positive;
			public SystemPlugin.SystemPluginSaveData systemPluginSaveData;
			public int effectLevel;
			public bool active;
			public bool actived;
			public int activeWaveNumber;
			
			public override bool IsValid()
			{
				return parentSystemPluginSetting != null && systemPluginSaveData != null;
			}
			protected override void OnLoadObj(LoadContext context)
			{
				// The effect setting itself is not saved; it is recovered from the parent plugin
				// setting by the positive flag, and the owning plugin is loaded through the
				// context.
				var setting = positive ? parentSystemPluginSetting.PositiveEffectSetting : parentSystemPluginSetting.NegativeEffectSetting;
				Obj.Init(setting, context.LoadObj<SystemPlugin>(systemPluginSaveData));
				Obj.effectLevel = effectLevel;
				Obj.Active = active;
				Obj.Actived = actived;
				Obj.ActiveWaveNumber = activeWaveNumber;
			}
			protected override void OnSaveData(SaveContext context)
			{
				parentSystemPluginSetting = Obj.Setting.SystemPluginSetting;
				// A setting that is not the parent's positive side is saved as negative.
				positive = Obj.Setting.IsPositive;
				systemPluginSaveData = (SystemPlugin.SystemPluginSaveData)context.SaveData(Obj.systemPlugin);
				effectLevel = Obj.effectLevel;
				active = Obj.Active;
				actived = Obj.Actived;
				activeWaveNumber = Obj.ActiveWaveNumber;
			}
		}

		public Type SaveDataType => typeof(SystemPluginEffectSaveData);

		#endregion

		#region Variables

		public void Init(SystemPluginEffectSetting setting, SystemPlugin parent)
		{
			SettingLogic.SetSetting(setting);
			systemPlugin = parent;
		}

		#endregion

		#region Base

		/// <summary>
		/// 是否生效
		/// </summary>
		[Reset]
		public bool Active { get; set; }
		/// <summary>
		/// 是否生效过
		/// </summary>
		[Reset]
		public bool Actived { get; set; }

		/// <summary>
		/// 效果层数
		/// </summary>
		[Reset]
		public int effectLevel;
		[Reset(ResetTypes.JustClear)]
		public SystemPlugin systemPlugin;
		[Reset]
		public int ActiveWaveNumber { get; set; }
		/// <summary>
		/// Only the Wave duration type can run out. For example, with Duration 3 the effect is out
		/// once ActiveWaveNumber reaches 3.
		/// </summary>
		public bool IsOutOfDuration => Setting.DurationType == SystemPluginEffectDurationTypes.Wave &&
			Setting.Duration <= (ActiveWaveNumber);

		public SystemPluginEffectSetting Setting => SettingLogic.Setting;
		private Battle Battle => Main.Battle;

		#endregion
		#region Override

		protected override bool OnQuery(OnQueryContext context)
		{
			var key = context.LocalKey;
			switch (key)
			{
				case Properties.EffectLevel:
					return context.TryAdd_Base(effectLevel);
				default:
					return base.OnQuery(context);
			}
		}

		/// <summary>
		/// Handled actions return true and read their single number parameter as an int; unknown
		/// keys go to the base handler.
		/// </summary>
		protected override bool OnAction(OnActionContext context)
		{
			var key = context.LocalKey;
			switch (key)
			{
				case Actions.InactiveEffect:
					Battle.SystemPluginLogic.InactiveEffect(this);
					break;
				case Actions.InactiveOppositeEffect:
					// An effect without an owning plugin has no opposite, so nothing is
					// deactivated.
					var effect = GetOppositeEffect();
					if (effect != null)
					{
						Battle.SystemPluginLogic.InactiveEffect(effect);
					}
					break;
				case Actions.EffectLevel_Add:
					EffectLevel_Add(context.Parameters[0].AsInt());
					break;
				case Actions.EffectLevel_Set:
					EffectLevel_Set(context.Parameters[0].AsInt());
					break;

				default:
					return base.OnAction(context);
			}
			return true;

		}

		/// <summary>
		/// Query results pass through turret attack processing, keyed by the invoking entity's id,
		/// the local key and the component name.
		/// </summary>
		Data ILogicEntityExtension.ProcessQueryReturnData(OnQueryContext context, string component, Data raw)
		{
			return Turret.ProcessTurretAttack(context.InvokerEntity.Id, context.LocalKey, component, raw);
		}

		#endregion

		#region Effect

		public void EffectLevel_Add(int delta)
		{
			effectLevel += delta;
		}

		public void EffectLevel_Set(int val)
		{
			this.effectLevel = val;
		}
			
		/// <summary>
		/// Requires the activation wave to be reached and the duration not to have run out. For
		/// example, activation wave 5 at wave 4 gives 1 and returns false; at wave 5 it gives 0 and
		/// goes on to the duration check.
		/// </summary>
		public bool ShouldActive(int waveNumber)
		{
			if (WaveNumberToActive(waveNumber) > 0)
			{
				return false;
			}

			if (IsOutOfDuration)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns activation wave minus the given wave, so zero or below means due. Relative mode
		/// adds the offset to the plugin's gain wave: gained at 3 with offset 2 activates at 5.
		/// Other types throw.
		/// </summary>
		public int WaveNumberToActive(int waveNumber)
		{
			int r = 0;

			switch (Setting.ActiveType)
			{
				case SystemPluginEffectActiveTypes.WaveNumberAbsolute:
					r = Setting.ActiveWaveNumberAbsolute;
					break;

				case SystemPluginEffectActiveTypes.WaveNumberRelative:
					r = systemPlugin.WaveNumberOnGain + Setting.ActiveWaveNumberRelative;
					break;

				default:
					throw new Exception("Unexpected type.");
			}

			return r - waveNumber;
		}

		#endregion


		public void OnWaveEnd()
		{
		}

		/// <summary>
		/// Anything not the plugin's positive effect is treated as negative, so the positive effect
		/// is returned.
		/// </summary>
		public SystemPluginEffect GetOppositeEffect()
		{
			if (systemPlugin != null)
			{
				if (systemPlugin.PositiveEffect == this)
				{
					return systemPlugin.NegativeEffect;
				}
				else
				{
					return systemPlugin.PositiveEffect;
				}
			}
			return null;
		}

	}
}
