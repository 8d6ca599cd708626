/*
 * Drives the battle-preparation screen built from a FairyGUI package. Child objects are bound to
 * fields by index, and two buttons switch between an equipment panel and a system-plugin panel.
 * Each panel is rebuilt from scratch from the game's inventories and the shared BattlePrepare
 * state, which holds all selections. Equipment items are selected or unselected by right-click
 * calls into BattlePrepare, and plugin items are dragged. SystemPlugin_Select and
 * SystemPlugin_CancelSelect change BattlePrepare and then rebuild the plugin panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FairyGUI;
using UnityEngine;
using Pelrero.FragmentSystem;

namespace UIPackage_Main
{
	public class UI_View_BattlePrepare : GComponent
	{
		public GGraph m_Graph_Bg;
		public GButton m_Btn_ReturnMainMenu;
		public GGraph m_n4;
		public GList m_List_SelectedFragment;
		public GButton m_Btn_SelectEquipment;
		public GButton m_Btn_SelectSystemPlugin;
		public GTextField m_n6;
		public GTextField m_Text_Number;
		public GButton m_Btn_StartGame;
		public UI_C_PluginFragment_Target m_C_PluginFragment_Target;
		public UI_C_FragmentInventory m_C_PluginFragmentInventory;
		public UI_C_FragmentInventory m_C_EquipFragmentInventory;
		public const string URL = "ui://y3kotzkf6y6rx";

		public static UI_View_BattlePrepare CreateInstance()
		{
			return (UI_View_BattlePrepare)UIPackage.CreateObject("UIPackage_Main", "View_BattlePrepare");
		}

		/// <summary>
		/// Children are fetched by position, so the indices must follow the component's child order
		/// in the package; a reordered or retyped child makes a cast throw InvalidCastException.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_Graph_Bg = (GGraph)GetChildAt(0);
			m_Btn_ReturnMainMenu = (GButton)GetChildAt(1);
			m_n4 = (GGraph)GetChildAt(2);
			m_List_SelectedFragment = (GList)GetChildAt(3);
			m_Btn_SelectEquipment = (GButton)GetChildAt(4);
			m_Btn_SelectSystemPlugin = (GButton)GetChildAt(5);
			m_n6 = (GTextField)GetChildAt(6);
			m_Text_Number = (GTextField)GetChildAt(7);
			m_Btn_StartGame = (GButton)GetChildAt(8);
			m_C_PluginFragment_Target = (UI_C_PluginFragment_Target)GetChildAt(9);
			m_C_PluginFragmentInventory = (UI_C_FragmentInventory)GetChildAt(10);
			m_C_EquipFragmentInventory = (UI_C_FragmentInventory)GetChildAt(11);
		}

		/// <summary>
		/// Read through Main.Game on every access, so it reflects the BattlePrepare instance that
		/// is current at call time.
		/// </summary>
		Pelrero.Gameplay.BattlePrepare BattlePrepare => global::Main.Game.BattlePrepare;
		/// <summary>
		/// Maps each selected equipment fragment to its list item. It is filled by
		/// AddSelectedEquipmentFragment and emptied on each rebuild, and Dictionary.Add throws if
		/// the same fragment appears twice.
		/// </summary>
		private readonly Dictionary<EquipmentFragment, UI_C_Fragment> m_selectedEquipmentFragmentDict = new();
		private readonly Dictionary<SystemPluginFragment, UI_C_Fragment> m_inventorySystemPluginFragmentDict = new();

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			// Handlers are attached after the base call, which creates the children that the m_
			// fields point to.
			m_Btn_StartGame.onClick.Add(OnClickStartGame);
			// Switching panels rebuilds only the panel being shown; the hidden one keeps whatever
			// it last displayed.
			m_Btn_SelectEquipment.onClick.Add(() =>
			{
				ShowEquipment();
				HideSystemPluginFragment();
				EquipmentFragment_UpdateUI();
			});

			m_Btn_SelectSystemPlugin.onClick.Add(() =>
			{
				HideEquipment();
				ShowSystemPluginFragment();
				SystemPlugin_UpdateUI();
			});
		}

		/// <summary>
		/// Opens on the equipment panel but builds both panels, so the plugin panel already holds
		/// content when it is first switched to.
		/// </summary>
		public void Init()
		{
			ShowEquipment();
			HideSystemPluginFragment();
			EquipmentFragment_UpdateUI();
			SystemPlugin_UpdateUI();
		}

		public void ShowEquipment()
		{
			m_Text_Number.visible = true;
			m_n6.visible = true;
			m_n4.visible = true;
			m_List_SelectedFragment.visible = true;
			m_C_EquipFragmentInventory.visible = true;
		}

		public void HideEquipment()
		{
			m_Text_Number.visible = false;
			m_n6.visible = false;
			m_n4.visible = false;
			m_List_SelectedFragment.visible = false;
			m_C_EquipFragmentInventory.visible = false;
		}

		public void ShowSystemPluginFragment()
		{
			m_C_PluginFragment_Target.visible = true;
			m_C_PluginFragmentInventory.visible = true;
		}

		public void HideSystemPluginFragment()
		{
			m_C_PluginFragment_Target.visible = false;
			m_C_PluginFragmentInventory.visible = false;
		}

		public void UpdateUI()
		{
			var prepare = global::Main.Game.BattlePrepare;
			// Shows the selected count over the maximum: 3 selected with a maximum of 5 gives
			// "3/5".
			m_Text_Number.text = $"{prepare.EquipFragment_SelectedSettingNumber()}/{prepare.MaxEquipmentNumber}";
		}

		public void OnClickStartGame()
		{
			// Signals the state machine with no payload; the current selection is not checked
			// here.
			Main.FSM.SendSignal("Enter_Battle", null);
		}

		public void EquipmentFragment_Clear()
		{
			m_selectedEquipmentFragmentDict.Clear();
			// RemoveChildrenToPool returns the items to the list's pool, where AddItemFromPool
			// reuses them on the next rebuild.
			m_List_SelectedFragment.RemoveChildrenToPool();
			m_C_EquipFragmentInventory.Clear();
		}

		/// <summary>
		/// Works in two passes. Every inventory fragment is listed and tinted green when
		/// BattlePrepare has it selected, then each selected fragment is added to the selected
		/// list. With inventory A, B, C and selection B, the inventory shows three items with B
		/// green, and the selected list shows B.
		/// </summary>
		public void EquipmentFragment_UpdateUI()
		{
			EquipmentFragment_Clear();

			foreach (var fragment in global::Main.Game.EquipmentFragmentInventory.Items)
			{
				AddInventoryEquipmentFragment(fragment, BattlePrepare.SelectedEquipmentFragments.Contains(fragment));
			}

			foreach (var fragment in BattlePrepare.SelectedEquipmentFragments)
			{
				AddSelectedEquipmentFragment(fragment);
			}
		}

		void AddSelectedEquipmentFragment(EquipmentFragment fragment)
		{
			var uiFragment = m_List_SelectedFragment.AddItemFromPool("ui://y3kotzkf6y6rw") as UI_C_Fragment;

			m_selectedEquipmentFragmentDict.Add(fragment, uiFragment);

			uiFragment.SetFragment(fragment);

			// Pooled items keep handlers from earlier use, so clearing first leaves exactly one
			// handler, bound to this fragment; without it one right-click would also act on
			// fragments shown before.
			uiFragment.onRightClick.Clear();
			uiFragment.onRightClick.Add(() =>
			{
				// Only updates BattlePrepare; this method does not rebuild the lists itself.
				global::Main.Game.BattlePrepare.EquipFragment_TryRemoveSelected(fragment);
			});
		}

		public void AddInventoryEquipmentFragment(EquipmentFragment fragment, bool selected)
		{
			var uiFragment = m_C_EquipFragmentInventory.AddFragment();
			uiFragment.SetFragment(fragment);

			// Cleared for the same reason as in AddSelectedEquipmentFragment, so only this
			// fragment's handler remains.
			uiFragment.onRightClick.Clear();
			uiFragment.onRightClick.Add(() =>
			{
				global::Main.Game.BattlePrepare.EquipFragment_TryAddSelected(fragment);
			});

			uiFragment.SetBackgroundColor(selected ? Color.green : Color.white);
		}

		public void SystemPlugin_UpdateUI()
		{
			m_C_PluginFragment_Target.Clear();
			// The target component is cleared, then given this view and
			// BattlePrepare.wavePluginFragmentDict, so it is rebuilt alongside the inventory.
			m_C_PluginFragment_Target.SetData(this, BattlePrepare.wavePluginFragmentDict);

			m_inventorySystemPluginFragmentDict.Clear();
			m_C_PluginFragmentInventory.Clear();
			foreach (var fragment in global::Main.Game.SystemPluginFragmentInventory.Items)
			{
				// add to list
				var UIFragment = m_C_PluginFragmentInventory.AddFragment();
				m_inventorySystemPluginFragmentDict.Add(fragment, UIFragment);

				UIFragment.SetFragment(fragment);

				// set color green if selected
				if (BattlePrepare.PluginFragment_IsSelected(fragment))
				{
					UIFragment.SetBackgroundColor(Color.green);
				}
				else
				{
					UIFragment.SetBackgroundColor(Color.white);
				}

				// set drag
				UIFragment.draggable = true;
				UIFragment.onDragStart.Add((context) =>
				{
					// PreventDefault stops FairyGUI from moving the item itself; StartDrag then
					// drags the shared drag agent, carrying UIFragment as the data a drop target
					// receives.
					context.PreventDefault();
					DragDropManager.inst.StartDrag(null, null, UIFragment, -1);
				});
			}
		}

		public void SystemPlugin_Select(SystemPluginFragment fragment, int targetWaveNumber)
		{
			// Changes state first, then rebuilds the whole plugin panel so that highlights and
			// targets match BattlePrepare.
			BattlePrepare.PluginFragment_AddSelected(targetWaveNumber, fragment);
			SystemPlugin_UpdateUI();
		}

		public void SystemPlugin_CancelSelect(SystemPluginFragment fragment)
		{
			BattlePrepare.PluginFragment_RemoveSelected(fragment);
			SystemPlugin_UpdateUI();
		}
	}
}
