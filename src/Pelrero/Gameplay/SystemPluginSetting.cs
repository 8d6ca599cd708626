/*
 * Configuration for system plugins: a scriptable object with item level, lottery weight and one
 * effect setting object per side. The runtime settings wrap these objects and read their fields
 * through accessors. Localized names and descriptions are looked up under the Plugin category by
 * the plugin's key. Each effect setting resolves its parent plugin setting, stats and effector in
 * OnInit and registers the stats and effector as components.
 */
using UnityEngine;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Effector;
using Utility.GameSystem.LocalizationSystem;
using Utility.SettingSystem;

namespace Pelrero.Gameplay
{
	public class SystemPluginSettingObject : SettingScriptableObject<SystemPluginSetting>
	{
		public int itemLevel = 0;
		public float lotteryWeight = 1f;
		public SystemPluginEffectSettingObject positiveEffectSettingObject = new SystemPluginEffectSettingObject();
		public SystemPluginEffectSettingObject negativeEffectSettingObject = new SystemPluginEffectSettingObject();

		/// <summary>
		/// Both effect objects get this owner as back-reference, which the effect setting's OnInit
		/// turns into SystemPluginSetting.
		/// </summary>
		public SystemPluginSettingObject()
		{
			this.negativeEffectSettingObject.systemPluginSettingObject = this;
			this.positiveEffectSettingObject.systemPluginSettingObject = this;
		}
	}

	public class SystemPluginSetting : Setting<SystemPluginSettingObject>
	{
		#region Accessor

		public int ItemLevel => this.SettingObject.itemLevel;
		public float LotteryWeight => this.SettingObject.lotteryWeight;
		public SystemPluginEffectSetting PositiveEffectSetting => this.SettingObject.positiveEffectSettingObject.GetSetting();
		public SystemPluginEffectSetting NegativeEffectSetting => this.SettingObject.negativeEffectSettingObject.GetSetting();


		#endregion

		#region LocalKey

		/// <summary>
		/// The setting key is also the localization key for the name and both effect texts.
		/// </summary>
		public string GetLocalKey()
		{
			return this.Key;
		}

		#endregion

		#region LocalName

		public string GetLocalName()
		{
			return LocalizationCenter.GetText("Plugin", GetLocalKey(), "Name");
		}

		#region LocalDescription

		public string GetLocalEffectNeg()
		{
			return LocalizationCenter.GetText("Plugin", GetLocalKey(), "Effect_Neg");
		}

		public string GetLocalEffectPos()
		{
			return LocalizationCenter.GetText("Plugin", GetLocalKey(), "Effect_Pos");
		}

		#endregion

		#endregion
	}


	[System.Serializable]
	public class SystemPluginEffectSettingObject : SettingObject<SystemPluginEffectSetting>
	{
		public SystemPluginSettingObject systemPluginSettingObject;
		public bool isAvailable = true;
		public LogicPropertyDataTableSettingObject stats = new LogicPropertyDataTableSettingObject();
		public LogicEffectorSettingObject effector = new LogicEffectorSettingObject();
		public SystemPluginEffectActiveTypes activeType;
		public int activeWaveNumberAbsolute;
		public int activeWaveNumberRelative;
		public SystemPluginEffectDurationTypes durationType;
		public int duration;
	}

	public class SystemPluginEffectSetting : LogicSetting<SystemPluginEffectSettingObject>
	{
		public bool IsAvailable => this.SettingObject.isAvailable;
		public SystemPluginSetting SystemPluginSetting { get; private set; }

		public LogicPropertyDataTableSetting Stats { get; private set; }
		public LogicEffectorSetting Effector { get; private set; }

		public SystemPluginEffectActiveTypes ActiveType => this.SettingObject.activeType;
		public int ActiveWaveNumberAbsolute => this.SettingObject.activeWaveNumberAbsolute;
		public int ActiveWaveNumberRelative => this.SettingObject.activeWaveNumberRelative;
		public SystemPluginEffectDurationTypes DurationType => this.SettingObject.durationType;
		public int Duration => this.SettingObject.duration;

		/// <summary>
		/// The side is decided by reference comparison with the parent's effect settings, so these
		/// rely on OnInit having set SystemPluginSetting.
		/// </summary>
		public bool IsPositive => this.SystemPluginSetting.PositiveEffectSetting == this;
		public bool IsNegative => this.SystemPluginSetting.NegativeEffectSetting == this;

		#region (Event)On(启用状态)

		protected override void OnInit()
		{
			this.Stats = this.SettingObject.stats.GetSetting();
			this.Effector = this.SettingObject.effector.GetSetting();
			this.SystemPluginSetting = this.SettingObject.systemPluginSettingObject.GetSetting();
		}

		protected override void OnCollectComponents(OnCollectComponentContext context)
		{
			base.OnCollectComponents(context);

			context.Add(Stats, "Stats");
			context.Add(this.Effector, "Effector");
		}
		#endregion




		#region Duration

		public int GetDuration()
		{
			return Duration;
		}

		#endregion
		#region LocalDescription

		/// <summary>
		/// Selects Effect_Neg for the negative side and Effect_Pos otherwise.
		/// </summary>
		public string GetLocalDescription()
		{
			return LocalizationCenter.GetText("Plugin", this.SystemPluginSetting.GetLocalKey(), IsNegative ? "Effect_Neg" : "Effect_Pos");
		}

		#endregion
		#region LocalStartWave

		/// <summary>
		/// Absolute mode gives the plain wave number. Relative mode builds a phrase in code,
		/// Chinese when the current language is "Chinese" and English otherwise; for example,
		/// offset 2 gives "After 2 Waves". Other types throw.
		/// </summary>
		public string GetLocalStartWave()
		{
			switch (ActiveType)
			{
				case SystemPluginEffectActiveTypes.WaveNumberAbsolute:
					return this.ActiveWaveNumberAbsolute.ToString();
				case SystemPluginEffectActiveTypes.WaveNumberRelative:
					if (LocalizationCenter.CurrentLanguage == "Chinese")
					{
						return $"{ActiveWaveNumberRelative}波次后";
					}
					else
					{
						return $"After {ActiveWaveNumberRelative} Waves";
					}

				default:
					throw new System.Exception("Unexpected type.");
			}
		}

		#endregion
		#region LocalDuration

		/// <summary>
		/// Only the Wave duration type is handled; Duration 3 in English gives "3 Waves", and other
		/// types throw.
		/// </summary>
		public string GetLocalDuration()
		{
			switch (DurationType)
			{
				case SystemPluginEffectDurationTypes.Wave:
					if (LocalizationCenter.CurrentLanguage == "Chinese")
					{
						return $"{Duration}波次";
					}
					else
					{
						return $"{Duration} Waves";
					}

				default:
					throw new System.Exception("Unexpected value.");
			}
		}


		#endregion

	}
}
