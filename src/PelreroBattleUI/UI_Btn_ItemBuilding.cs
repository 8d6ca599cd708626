/*
 * Inventory slot button for a buildable item. SetConstructKey stores the inventory key and shows
 * the setting's title and icon, and SetNumber shows a count. On hover, the button looks up its
 * item by that key in the battle's construct inventory, adds the item's key to
 * Battle.Data.oldConstructs and pushes a building message tied to this button. On roll-out it pops
 * that message. SetConstructKey must run before the first hover, because the hover handler reads
 * InventoryKey.
 */
using FairyGUI;
using FairyGUI.Utils;
using System;
using UnityEngine;
using Pelrero;
using Pelrero.ConstructSystem;
using Pelrero.Gameplay;

namespace PelreroBattleUI {
	public class UI_Btn_ItemBuilding : GButton {
		public const string URL = "ui://rkteh6xhaver1i";

		public Controller m_button;
		public GGraph m_n18;
		public UI_C_Btn_ItemEquip_Over m_C_Over;
		public UI_Btn_ItemBuilding_Down m_C_Down;
		public GLoader m_Loader_Building;
		public UI_C_ItemBuilding_Line m_C_NewGet;
		public UI_C_ItemBuilding_Line_SelectedOver m_n23;
		public GGraph m_n14;
		public GTextField m_Text_DevName;
		public GTextField m_Text_Num;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToSelectedOver;
		public Transition m_SelectedOverToOver;
		public Transition m_DownToUp;
		public Transition m_NewGet;
		public Transition m_NewGet_End;
		public Transition m_SelectedOverToDown;
		public Transition m_DownToSelectedOver;

		public static UI_Btn_ItemBuilding CreateInstance() {
			return (UI_Btn_ItemBuilding)UIPackage.CreateObject("PelreroBattleUI", "Btn_ItemBuilding");
		}

		public override void ConstructFromXML(XML xml) {
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_n18 = (GGraph)GetChildAt(0);
			m_C_Over = (UI_C_Btn_ItemEquip_Over)GetChildAt(1);
			m_C_Down = (UI_Btn_ItemBuilding_Down)GetChildAt(2);
			m_Loader_Building = (GLoader)GetChildAt(3);
			m_C_NewGet = (UI_C_ItemBuilding_Line)GetChildAt(4);
			m_n23 = (UI_C_ItemBuilding_Line_SelectedOver)GetChildAt(5);
			m_n14 = (GGraph)GetChildAt(6);
			m_Text_DevName = (GTextField)GetChildAt(7);
			m_Text_Num = (GTextField)GetChildAt(8);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToSelectedOver = GetTransitionAt(2);
			m_SelectedOverToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
			m_NewGet = GetTransitionAt(5);
			m_NewGet_End = GetTransitionAt(6);
			m_SelectedOverToDown = GetTransitionAt(7);
			m_DownToSelectedOver = GetTransitionAt(8);
		}

		/// <summary>
		/// Set only by SetConstructKey, and null until that method is called.
		/// </summary>
		public string InventoryKey { get; private set; }

		public UI_View_BattleMainUI UIMain => UICenter.View_Battle_Main;

		public UI_C_BuildingMessage UIMessage => UICenter.View_Battle_Main.m_C_BuildingMessage;

		private Battle Battle => Main.Battle;

		public override void ConstructFromResource() {
			base.ConstructFromResource();

			onRollOver.Add(() => {
				// The lookup runs on each hover, so it sees the inventory as it is at that moment
				// rather than as it was when the key was set.
				var construct = Battle.ConstructLogic.Inventory.GetOneByKey(InventoryKey);

				Battle.Data.oldConstructs.Add(construct.GetKey());

				UIMain.BuildingMessage_Push(this, construct, 3);
			});
			onRollOut.Add(() => {
				UIMain.BuildingMessage_Pop(this);
			});
		}

		public void SetConstructKey(string key, ConstructSetting setting) {
			// The setting is checked before any field changes, so a null setting throws and leaves
			// the previous key, name and icon in place. The key itself is not checked.
			if (setting == null) {
				throw new Exception("Invalid params.");
			}

			InventoryKey = key;

			SetName(setting.GetTitle());
			SetIcon(setting.Icon);
		}

		public void SetName(string name) {
			m_Text_DevName.text = name;
		}

		public void SetIcon(Texture2D icon) {
			// ResourceManager turns the texture into a URL, and assigning that URL makes the
			// loader display the texture.
			this.m_Loader_Building.url = ResourceManager.Inst.GetTextureUrl(icon);
		}

		public void SetNumber(int num) {
			// For example, 12 is shown as the text "12".
			m_Text_Num.text = num.ToString();
		}
	}
}
