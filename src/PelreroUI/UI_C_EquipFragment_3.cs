/*
 * Displays one equipment fragment as a component with a selected child view and a normal child
 * view, each holding its own equipment list. ConstructFromXML binds the controllers, children and
 * transitions by index. Init then stores the owning equip panel, and SetFragment fills both lists
 * from the fragment's item settings and wires pointer events on each entry. Init has to run before
 * SetFragment, because events are wired only when a parent is set. Clicks change selection in
 * Main.Game's BattlePrepare, while SetSelected and SetColor only change this view's controller and
 * transitions.
 */
namespace PelreroUI
{
	public class UI_C_EquipFragment_3 : FairyGUI.GComponent, IEquipFragmentUI
	{
		public FairyGUI.Controller m_Type;

		public FairyGUI.Controller m_State;

		public UI_C_EquipFragment_3_Selected m_C_Selected;

		public UI_C_EquipFragment_3_Normal m_C_Normal;

		public FairyGUI.Transition m_STO;

		public FairyGUI.Transition m_OTS;

		public FairyGUI.Transition m_C;

		public FairyGUI.Transition m_D;

		public const string URL = "ui://jsuuai7610nmzb2rr";

		private Pelrero.FragmentSystem.EquipmentFragment m_fragment;
		private UI_C_Level_Equip m_parent;
		public static UI_C_EquipFragment_3 CreateInstance()
		{
			return (UI_C_EquipFragment_3)FairyGUI.UIPackage.CreateObject("PelreroUI", "C_EquipFragment_3");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Every binding is by position in the package layout, so reordering elements there
			// would bind the wrong object or make a cast fail.
			m_Type = GetControllerAt(0);
			m_State = GetControllerAt(1);
			m_C_Selected = (UI_C_EquipFragment_3_Selected)GetChildAt(0);
			m_C_Normal = (UI_C_EquipFragment_3_Normal)GetChildAt(1);
			m_STO = GetTransitionAt(0);
			m_OTS = GetTransitionAt(1);
			m_C = GetTransitionAt(2);
			m_D = GetTransitionAt(3);
		}

		public Pelrero.FragmentSystem.EquipmentFragment Fragment
		{
			get
			{
				return m_fragment;
			}
		}

		private Pelrero.Gameplay.BattlePrepare BattlePrepare
		{
			get => Main.Game.BattlePrepare;
		}

		public void Init(UI_C_Level_Equip parent)
		{
			m_parent = parent;
		}

		public void SetFragment(Pelrero.FragmentSystem.EquipmentFragment fragment)
		{
			m_fragment = fragment;

			// Both lists are returned to the pool first, so a second call replaces the entries
			// instead of adding to them; a fragment with three Items ends with three entries per
			// list, six in all.
			m_C_Selected.m_List_Equip.RemoveChildrenToPool();
			m_C_Normal.m_C_Mod.m_List_Equip.RemoveChildrenToPool();
			foreach (var setting in fragment.Items)
			{
				{
					var item = (UI_Btn_EquipFragment_Item)m_C_Normal.m_C_Mod.m_List_Equip.AddItemFromPool("ui://jsuuai76cfyezr");
					item.SetSetting(setting);
					SetMouseEvent(item, setting);
				}
				{
					var item = (UI_Btn_EquipFragment_Item)m_C_Selected.m_List_Equip.AddItemFromPool("ui://jsuuai76cfyezr");
					item.SetSetting(setting);
					SetMouseEvent(item, setting);
				}
			}
		}

		/// <summary>
		/// Each event is cleared before adding, so a pooled entry that served an earlier fragment
		/// keeps exactly one handler per event. With no parent, nothing is touched.
		/// </summary>
		private void SetMouseEvent(FairyGUI.GObject item, Pelrero.EquipmentSystem.EquipmentSetting setting)
		{
			if (m_parent != null)
			{
				item.onRollOver.Clear();
				item.onRollOver.Add(() =>
				{
					m_parent.m_C_Message.Show();
					m_parent.m_C_Message.SetDetail(setting);
				});
				item.onRollOut.Clear();
				item.onRollOut.Add(() =>
				{
					m_parent.m_C_Message.Hide();
				});

				item.onRightClick.Clear();
				// Both right click and left click toggle the whole fragment, not the single
				// setting, and m_fragment is read when the click happens.
				item.onRightClick.Add(() =>
				{
					if (BattlePrepare.EquipFragment_IsSelected(m_fragment))
					{
						BattlePrepare.EquipFragment_TryRemoveSelected(m_fragment);
						UICenter.PlaySE("OnLevel_Cancel");
					}
					else
					{
						BattlePrepare.EquipFragment_TryAddSelected(m_fragment);
						UICenter.PlaySE("OnLevel_Select");
					}
				});
				item.onClick.Clear();
				item.onClick.Add(() =>
				{
					if (BattlePrepare.EquipFragment_IsSelected(m_fragment))
					{
						BattlePrepare.EquipFragment_TryRemoveSelected(m_fragment);
						UICenter.PlaySE("OnLevel_Cancel");
					}
					else
					{
						BattlePrepare.EquipFragment_TryAddSelected(m_fragment);
						UICenter.PlaySE("OnLevel_Select");
					}
				});
			}
		}

		public void SetSelected(bool isSelected)
		{
			if (isSelected)
			{
				m_State.SetSelectedIndex(1);
			}
			else
			{
				m_State.SetSelectedIndex(0);
			}
		}

		/// <summary>
		/// A value of 1 plays m_C and 2 plays m_D; any other value plays nothing.
		/// </summary>
		public void SetColor(int index)
		{
			switch (index)
			{
				case 1:
					m_C.Play();
					break;
				case 2:
					m_D.Play();
					break;
			}
		}
	}
}
