/*
 * Defines a preset asset made of a name and a list of items. Each item holds a group flag, a
 * single construct setting reference, a construct set reference and a count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Utility.SettingSystem;
using Utility;
using Pelrero.Gameplay;
using Utility.GridSystem;

namespace Pelrero.ConstructSystem
{
	/// <summary>
	/// 构筑物预设配置对象
	/// </summary>
	public class ConstructGroupPresetSettingObject : SettingScriptableObject<ConstructGroupPresetSetting> 
	{
        [Serializable]
        public class Item
        {
			public bool isGroup;
			public ConstructSettingObject constructSettingObject;
			public ConstructSetSettingObject groupSettingObject;
			public int number;
		}

		public string presetName;
		public List<Item> settings = new List<Item>();
	}
}
