// FairyGUI binding of PelreroUI component C_Plugin_Show_Item (a plugin fragment in the supply list of C_Level_Plugin; missing from the sources), written from this game's callers.
using System.Linq;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero.FragmentSystem;

namespace PelreroUI
{
	public partial class UI_C_Plugin_Show_Item : GComponent
	{
		public Controller m_State;
		public UI_C_Plugin_Show_Item_SelectState m_C_Selected;
		public UI_C_Plugin_Show_Item_Normal m_C_Normal;
		public Transition m_C;
		public Transition m_D;
		public const string URL = "ui://jsuuai76wkuk11b";

		private UI_C_Level_Plugin m_parent;
		/// <summary>
		/// The fragment this item shows; it is the data carried by a drag that starts from this
		/// item.
		/// </summary>
		private SystemPluginFragment m_fragment;

		public static UI_C_Plugin_Show_Item CreateInstance()
		{
			return (UI_C_Plugin_Show_Item)UIPackage.CreateObject("PelreroUI", "C_Plugin_Show_Item");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_State = GetControllerAt(0);
			m_C_Selected = (UI_C_Plugin_Show_Item_SelectState)GetChildAt(0);
			m_C_Normal = (UI_C_Plugin_Show_Item_Normal)GetChildAt(1);
			m_C = GetTransitionAt(0);
			m_D = GetTransitionAt(1);
		}

		public SystemPluginFragment Fragment => m_fragment;

		public void Init(UI_C_Level_Plugin parent)
		{
			m_parent = parent;
		}

		/// <summary>
		/// The fragment must not be null, because its Items are read directly.
		/// </summary>
		public void SetFragment(SystemPluginFragment fragment, int color)
		{
			m_fragment = fragment;
			var name = fragment.Items.FirstOrDefault()?.GetLocalName() ?? string.Empty;
			// The normal look and the selected look both show the same name.
			m_C_Normal.m_C_Normal.m_Text_PlugIn_Name.text = name;
			m_C_Selected.m_Text_PlugIn_Name.text = name;
			SetColor(color);
		}

		/// <summary> 可拖到波次槽（UI_C_Plugin_Select_Item）上 </summary>
		public void SetDraggable()
		{
			draggable = true;
			onDragStart.Clear();
			onDragStart.Add(context =>
			{
				// Cancels FairyGUI's own drag of this object and starts a drag-and-drop instead.
				// context.data is the touch id of the pointer, and the fragment travels as the
				// data that a wave slot's onDrop reads.
				context.PreventDefault();
				DragDropManager.inst.StartDrag(this, null, m_fragment, (int)context.data);
			});
		}

		public void SetColor(int index)
		{
			// Color 1 plays transition m_C and color 2 plays m_D; any other value leaves the
			// current look unchanged.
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
