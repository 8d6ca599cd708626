/*
 * Runs the plugin-fragment selection screen: the wave list shows one slot per entry of
 * BattlePrepare.wavePluginFragmentDict, the inventory list shows owned fragments grouped by
 * LifeTime, and a message panel shows hover info. Clicking or right-clicking a fragment toggles
 * its selection in BattlePrepare, refreshes inventory states, updates the matching wave slot and
 * plays that slot's transition, whose completion calls Reload(false). Colour is 1 normally and 2
 * under DifficultyTypes.Hidden. SupplyUIDict ties each inventory fragment to its UI so partial
 * refreshes need not rebuild the list.
 */
using System.Collections.Generic;
using System.Linq;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero.FragmentSystem;
using Pelrero.Gameplay;

namespace PelreroUI
{
	public partial class UI_C_Level_Plugin : GComponent
	{
		public Controller m_Level;
		public GImage m_n42;
		public GImage m_n29;
		public GImage m_n43;
		public GImage m_n31;
		public GList m_List_WavePlugin_Tip;
		public GList m_List_WavePlugin;
		public GList m_List_Inventory;
		public UI_C_Level_Plugin_Message m_C_Message;
		public GImage m_n46;
		public GImage m_n30;
		public GTextField m_n32;
		public GTextField m_n33;
		public GTextField m_n34;
		public GTextField m_n35;
		public GTextField m_n36;
		public GTextField m_n37;
		public GTextField m_n38;
		public GTextField m_n39;
		public Transition m_C;
		public Transition m_D;
		public Transition m_Show;
		public Transition m_Hide;
		public const string URL = "ui://jsuuai76wkuk115";
		
		// 正在供应的物品。
		private Dictionary<SystemPluginFragment, UI_C_Plugin_Show_Item> SupplyUIDict = 
			new Dictionary<SystemPluginFragment, UI_C_Plugin_Show_Item>();
		// 已经选择的物品。
		private List<UI_C_Plugin_Select_Item> SelectedItemUIs = new List<UI_C_Plugin_Select_Item>();

		public static UI_C_Level_Plugin CreateInstance()
		{
			return (UI_C_Level_Plugin)UIPackage.CreateObject("PelreroUI", "C_Level_Plugin");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Level = GetControllerAt(0);
			m_n42 = (GImage)GetChildAt(0);
			m_n29 = (GImage)GetChildAt(1);
			m_n43 = (GImage)GetChildAt(2);
			m_n31 = (GImage)GetChildAt(3);
			m_List_WavePlugin_Tip = (GList)GetChildAt(4);
			m_List_WavePlugin = (GList)GetChildAt(5);
			m_List_Inventory = (GList)GetChildAt(6);
			m_C_Message = (UI_C_Level_Plugin_Message)GetChildAt(7);
			m_n46 = (GImage)GetChildAt(8);
			m_n30 = (GImage)GetChildAt(9);
			m_n32 = (GTextField)GetChildAt(10);
			m_n33 = (GTextField)GetChildAt(11);
			m_n34 = (GTextField)GetChildAt(12);
			m_n35 = (GTextField)GetChildAt(13);
			m_n36 = (GTextField)GetChildAt(14);
			m_n37 = (GTextField)GetChildAt(15);
			m_n38 = (GTextField)GetChildAt(16);
			m_n39 = (GTextField)GetChildAt(17);
			m_C = GetTransitionAt(0);
			m_D = GetTransitionAt(1);
			m_Show = GetTransitionAt(2);
			m_Hide = GetTransitionAt(3);
		}
		
		private Game Game => Main.Game;
		private BattlePrepare BattlePrepare => Game.BattlePrepare;

		/// <summary>
		/// 重新加载这个控件。
		/// </summary>
		public void Reload(bool isReloadSupply = true)
		{
			// 清理上面的UI。
			m_List_WavePlugin.RemoveChildrenToPool();
			// SelectedItemUIs is cleared together with the list, because SetColor plays
			// transitions on every entry and pooled items would otherwise be listed twice.
			SelectedItemUIs.Clear();
			// 重新生成所有选中的UI。
			int waveIndex = 1;
			foreach (var single in BattlePrepare.wavePluginFragmentDict)
			{
				int wave = single.Key;
				List<SystemPluginFragment> fragments = single.Value;
				var item = m_List_WavePlugin.AddItemFromPool("ui://jsuuai76taazb2rn") as UI_C_Plugin_Select_Item;
				item.Init(this);
				item.SetWave(wave);
				// Each wave slot shows only the first fragment of its list, or null when that list
				// is empty.
				item.SetFragments(fragments.FirstOrDefault());
				SelectedItemUIs.Add(item);

				// 下一轮
				waveIndex++;
			}

			// Reload(false) keeps the existing inventory items and SupplyUIDict and only refreshes
			// their states; true rebuilds the whole inventory from
			// Game.SystemPluginFragmentInventory.
			if (isReloadSupply)
			{
				// 清理供应UI。
				m_List_Inventory.RemoveChildrenToPool();
				// 进行供应。
				SupplyUIDict.Clear();
				// 重新生成所有供应的UI。
				int color = 1;
				if (Main.Game.Difficulty_CurrentSetting.Type == DifficultyTypes.Hidden)
				{
					color = 2;
				}

				// Items are sorted by Length, then grouped by LifeTime, with the groups in
				// ascending order; GroupBy keeps the Length order inside each group. Example:
				// (Length 3, LifeTime 2), (Length 1, LifeTime 2), (Length 2, LifeTime 1) gives
				// group 1 [Length 2], then group 2 [Length 1, Length 3].
				foreach (var group in Game.SystemPluginFragmentInventory.Items.OrderBy((fragment) => fragment.Length)
					         .GroupBy((fragment) => fragment.LifeTime).OrderBy((g) => g.Key))
				{
					// 生成长度分组UI。
					int length = group.Key;
					var shopItem = m_List_Inventory.AddItemFromPool("ui://jsuuai76fr15b2l1") as UI_C_Level_Plugin_Item;
					// The group's LifeTime key, held in length, fills the text variable val.
					shopItem.m_Text_LifeTime.SetVar("val", length.ToString()).FlushVars();
					// 显示这一组的碎片。
					shopItem.m_List_Fragment.RemoveChildrenToPool();
					foreach (var fragment in group)
					{
						// 显示UI。
						var fragmentUI =
							shopItem.m_List_Fragment.AddItemFromPool("ui://jsuuai76wkuk11b") as UI_C_Plugin_Show_Item;
						// Dictionary.Add throws if the same fragment object appears twice in the
						// inventory, so each fragment must be a distinct key.
						SupplyUIDict.Add(fragment, fragmentUI);
						// 初始化它。
						fragmentUI.Init(this);
						fragmentUI.SetFragment(fragment, color);
						fragmentUI.SetDraggable();
						// 展示信息。
						SetMouseEvent(fragmentUI, fragment);
						// 显示选中状态。
						if (BattlePrepare.PluginFragment_IsSelected(fragment))
						{
							fragmentUI.m_State.SetSelectedIndex(1);
						}
						else
						{
							fragmentUI.m_State.SetSelectedIndex(0);
						}
					}
					// 重新调整size。
					shopItem.m_List_Fragment.ResizeToFit();
				}
			}
			else
			{
				// 只刷新边框和颜色。
				UpdateSupply();
			}

			// SetColor runs after both branches, so rebuilt and refreshed items alike get the
			// difficulty colour.
			SetColor();
		}

		/// <summary>
		/// Refreshes every existing inventory item in place (selection state, colour, drag setting
		/// and handlers) without adding or removing items; it runs after each selection change and
		/// from Reload(false).
		/// </summary>
		public void UpdateSupply()
		{
			int color = 1;
			if (Main.Game.Difficulty_CurrentSetting.Type == DifficultyTypes.Hidden)
			{
				color = 2;
			}

			foreach (var pair in SupplyUIDict)
			{
				var fragmentUI = pair.Value;
				var fragment = pair.Key;
				// 显示选中状态。
				if (BattlePrepare.PluginFragment_IsSelected(fragment))
				{
					fragmentUI.m_State.SetSelectedIndex(1);
				}
				else
				{
					fragmentUI.m_State.SetSelectedIndex(0);
				}
				// 初始化它。
				fragmentUI.Init(this);
				fragmentUI.SetFragment(fragment, color);
				fragmentUI.SetDraggable();
				// 展示信息。
				SetMouseEvent(fragmentUI, fragment);
			}
		}

		/// <summary>
		/// Handlers are cleared before being added because pooled and refreshed items keep their
		/// earlier listeners; without this, one click would toggle the fragment several times. Left
		/// click and right click both toggle selection.
		/// </summary>
		private void SetMouseEvent(GObject fragmentUI, SystemPluginFragment fragment)
		{
			// 添加鼠标进入信息。
			fragmentUI.onRollOver.Clear();
			fragmentUI.onRollOver.Add(() =>
			{
				m_C_Message.Show();
				// The panel describes only the fragment's first item.
				m_C_Message.SetMessage(fragment.Items.FirstOrDefault());
			});
			// 添加鼠标离开信息。
			fragmentUI.onRollOut.Clear();
			fragmentUI.onRollOut.Add(() => { m_C_Message.Hide(); });
			// 添加右键功能。
			fragmentUI.onRightClick.Clear();
			fragmentUI.onRightClick.Add(() =>
			{
				ClickFunction(fragment);
			});
			// 添加点击功能。
			fragmentUI.onClick.Clear();
			fragmentUI.onClick.Add(() =>
			{
				ClickFunction(fragment);
			});
		}

		private void ClickFunction(SystemPluginFragment fragment)
		{
			// For a selected fragment, the wave index is read before
			// PluginFragment_RemoveSelected, so the slot to animate is still known. Otherwise
			// PluginFragment_FindNextEmptySlot picks a slot and the fragment is added there.
			if (BattlePrepare.PluginFragment_IsSelected(fragment))
			{
				// 获得当前选中碎片在哪个波次位置。
				int index = BattlePrepare.PluginFragment_GetIndex(fragment);
				// 移除掉它所在的波次位置。
				BattlePrepare.PluginFragment_RemoveSelected(fragment);
				// 音效。
				UICenter.PlaySE("OnLevel_Cancel");
				// 更新供应状态。
				UpdateSupply();
				// 通知下一个位置播放动画。
				SendNextTransition(index, fragment);
			}
			else
			{
				// 获得后续最近的空碎片位置。
				int nextIndex = BattlePrepare.PluginFragment_FindNextEmptySlot();
				// 音效。
				UICenter.PlaySE("OnLevel_Select");
				// 把空的位置给这个碎片。
				BattlePrepare.PluginFragment_AddSelected(nextIndex, fragment);
				// 更新供应状态。
				UpdateSupply();
				// 通知下一个位置播放动画。
				SendAddTransition(nextIndex, fragment);
			}
		}
		
		/// <summary>
		/// Every slot whose CheckWaveIndex accepts nextIndex shows the fragment and plays
		/// m_Show_Click; the completion callback calls Reload(false), which returns these slots to
		/// the pool and rebuilds them from BattlePrepare.
		/// </summary>
		private void SendAddTransition(int nextIndex, SystemPluginFragment fragment)
		{
			// 通知下一个位置播放动画。
			for (int i = 0; i < m_List_WavePlugin.numItems; i++)
			{
				var item = m_List_WavePlugin.GetChildAt(i) as UI_C_Plugin_Select_Item;
				if (item.CheckWaveIndex(nextIndex))
				{
					// 应用最新数据。
					item.SetFragments(fragment);
					UpdateSupply();
					// 播放动画。
					item.m_Show_Click.Play(() =>
					{
						// 重新加载父控件。
						Reload(false);
					});
				}
			}
		}

		/// <summary>
		/// For a removed fragment, the matching slot briefly shows it while m_Hide plays, then
		/// Reload(false) rebuilds the slots from the current selection.
		/// </summary>
		private void SendNextTransition(int nextIndex, SystemPluginFragment fragment)
		{
			// 通知下一个位置播放动画。
			for (int i = 0; i < m_List_WavePlugin.numItems; i++)
			{
				var item = m_List_WavePlugin.GetChildAt(i) as UI_C_Plugin_Select_Item;
				if (item.CheckWaveIndex(nextIndex))
				{
					// 应用最新数据。
					item.SetFragments(fragment);
					UpdateSupply();
					// 播放动画。
					item.m_Hide.Play(()=>
					{
						// 重新加载父控件。
						Reload(false);
					});
				}
			}
		}

		/// <summary>
		/// 根据当前难度修改颜色。
		/// </summary>
		public void SetColor()
		{
			// Colour 1 plays each element's m_C transition and colour 2 its m_D; fragment items
			// receive the number directly.
			int color = 1;
			if (Main.Game.Difficulty_CurrentSetting.Type == DifficultyTypes.Hidden)
			{
				color = 2;
			}

			foreach (var pair in SupplyUIDict)
			{
				var fragmentUI = pair.Value;
				fragmentUI.SetColor(color);
				fragmentUI.SetDraggable();
			}

			foreach (var item in SelectedItemUIs)
			{
				if (color == 1)
				{
					item.m_C.Play();
				}
				else
				{
					item.m_D.Play();
				}
			}
			
			for (int i = 0; i < m_List_WavePlugin_Tip.numItems; i++)
			{
				var item = m_List_WavePlugin_Tip.GetChildAt(i) as UI_C_Level_Plugin_Item_Down;
				if (color == 1)
				{
					item.m_C.Play();
				}
				else
				{
					item.m_D.Play();
				}
			}

			if (color == 1)
			{
				m_C_Message.m_C.Play();
			}
			else
			{
				m_C_Message.m_D.Play();
			}
		}
	}
}
