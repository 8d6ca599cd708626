/*
 * Localization key names, grouped into one nested class per content kind. Blocks lists eleven
 * block names, and each matches one of the eleven nested classes. Several keys, such as Name and
 * Description, repeat the same string across classes, so a key only has meaning together with its
 * block. C# inlines const values into callers, so renaming a value needs every referencing
 * assembly rebuilt and must match the localization data.
 */
namespace Utility.GameSystem.LocalizationSystem
{
	public static class Localization
	{
		/// <summary>
		/// Construct keys pair each of three effects and three upgrade effects with a matching Type
		/// key.
		/// </summary>
		public static class Construct
		{
			public const string Name = "Name";
			public const string Effect0 = "Effect0";
			public const string Effect0Type = "Effect0Type";
			public const string Effect1 = "Effect1";
			public const string Effect1Type = "Effect1Type";
			public const string Effect2 = "Effect2";
			public const string Effect2Type = "Effect2Type";
			public const string UpgradeEffect0 = "UpgradeEffect0";
			public const string UpgradeEffect0Type = "UpgradeEffect0Type";
			public const string UpgradeEffect1 = "UpgradeEffect1";
			public const string UpgradeEffect1Type = "UpgradeEffect1Type";
			public const string UpgradeEffect2 = "UpgradeEffect2";
			public const string UpgradeEffect2Type = "UpgradeEffect2Type";
		}

		/// <summary>
		/// Equipment keys pair eight effects, numbered 0 to 7, each with its own Type key.
		/// </summary>
		public static class Equipment
		{
			public const string Name = "Name";
			public const string Description = "Description";
			public const string Effect0 = "Effect0";
			public const string Effect0Type = "Effect0Type";
			public const string Effect1 = "Effect1";
			public const string Effect1Type = "Effect1Type";
			public const string Effect2 = "Effect2";
			public const string Effect2Type = "Effect2Type";
			public const string Effect3 = "Effect3";
			public const string Effect3Type = "Effect3Type";
			public const string Effect4 = "Effect4";
			public const string Effect4Type = "Effect4Type";
			public const string Effect5 = "Effect5";
			public const string Effect5Type = "Effect5Type";
			public const string Effect6 = "Effect6";
			public const string Effect6Type = "Effect6Type";
			public const string Effect7 = "Effect7";
			public const string Effect7Type = "Effect7Type";
		}

		/// <summary>
		/// The Achievement keys use a lowercase "value" string, unlike the capitalized keys
		/// elsewhere. Any lookup must match it exactly.
		/// </summary>
		public static class Achievement
		{
			public const string Name = "Name";
			public const string Description = "Description";
			public const string value = "value";
		}

		/// <summary>
		/// LevelEffect keys have two effects with no Type keys.
		/// </summary>
		public static class LevelEffect
		{
			public const string Name = "Name";
			public const string Effect0 = "Effect0";
			public const string Effect1 = "Effect1";
		}

		public static class Misc
		{
			public const string Name = "Name";
			public const string Title = "Title";
		}

		public static class Mod
		{
			public const string Name = "Name";
			public const string Description = "Description";
		}

		public static class Monster
		{
			/// <summary>
			/// Monster keys add a Type key beside Name and Description.
			/// </summary>
			public const string Type = "Type";
			public const string Name = "Name";
			public const string Description = "Description";
		}

		/// <summary>
		/// Plugin keys split effects into a negative text and a positive text.
		/// </summary>
		public static class Plugin
		{
			public const string Name = "Name";
			public const string Effect_Neg = "Effect_Neg";
			public const string Effect_Pos = "Effect_Pos";
		}

		/// <summary>
		/// Tooltip keys for a title, an over-time text and an instruction.
		/// </summary>
		public static class Tooltip
		{
			public const string Title = "Title";
			public const string OverTime = "OverTime";
			public const string Instruction = "Instruction";
		}

		/// <summary>
		/// Turret keys pair five features, numbered 0 to 4, with Type keys. FullName is a separate
		/// key from Name.
		/// </summary>
		public static class Turret
		{
			public const string Name = "Name";
			public const string FullName = "FullName";
			public const string Feature0 = "Feature0";
			public const string Feature0Type = "Feature0Type";
			public const string Feature1 = "Feature1";
			public const string Feature1Type = "Feature1Type";
			public const string Feature2 = "Feature2";
			public const string Feature2Type = "Feature2Type";
			public const string Feature3 = "Feature3";
			public const string Feature3Type = "Feature3Type";
			public const string Feature4 = "Feature4";
			public const string Feature4Type = "Feature4Type";
			/// <summary>
			/// Holds the key for a turret's merge formula description.
			/// </summary>
			public const string DescriptionOfCompositionFormula = "DescriptionOfCompositionFormula";
		}

		/// <summary>
		/// Upgrade keys have seven descriptions with underscore suffixes _0 to _6, unlike the
		/// suffix-only Effect keys.
		/// </summary>
		public static class Upgrade
		{
			public const string Name = "Name";
			public const string MaxLevel = "MaxLevel";
			public const string Description_0 = "Description_0";
			public const string Description_1 = "Description_1";
			public const string Description_2 = "Description_2";
			public const string Description_3 = "Description_3";
			public const string Description_4 = "Description_4";
			public const string Description_5 = "Description_5";
			public const string Description_6 = "Description_6";
		}

		/// <summary>
		/// Block names, one per nested class above. Each value matches its class name, so the block
		/// and key constants can be used as a pair.
		/// </summary>
		public static class Blocks
		{
			public const string Achievement = "Achievement";
			public const string Construct = "Construct";
			public const string Equipment = "Equipment";
			public const string LevelEffect = "LevelEffect";
			public const string Misc = "Misc";
			public const string Mod = "Mod";
			public const string Monster = "Monster";
			public const string Plugin = "Plugin";
			public const string Tooltip = "Tooltip";
			public const string Turret = "Turret";
			public const string Upgrade = "Upgrade";
		}
	}
}
