// FairyGUI binding of PelreroUI component C_Plugin_Select_Item (the plugin slot of one wave in C_Level_Plugin; missing from the sources), written from this game's callers.
using System.Linq;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero.FragmentSystem;
using Pelrero.Gameplay;

namespace PelreroUI
{
	public partial class UI_C_Plugin_Select_Item : GComponent
	{
		/// <summary>
		/// Controller and children are fetched by index in ConstructFromXML, so their order must
		/// match the layout.
		/// </summary>
		public Controller m_State;
		public GGraph m_n0;
		public GTextField m_Text_Wave;
		public GTextField m_Text_PlugIn_Name;
		public Transition m_Show_Click;
		public Transition m_Hide;
		public Transition m_C;
		public Transition m_D;
		public const string URL = "ui://jsuuai76taazb2rn";

		// 当前波次。
		private int m_wave;
		/// <summary>
		/// The C_Level_Plugin page that owns this slot; it is reloaded after every drop.
		/// </summary>
		private UI_C_Level_Plugin m_parent;

		public static UI_C_Plugin_Select_Item CreateInstance()
		{
			return (UI_C_Plugin_Select_Item)UIPackage.CreateObject("PelreroUI", "C_Plugin_Select_Item");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_State = GetControllerAt(0);
			m_n0 = (GGraph)GetChildAt(0);
			m_Text_Wave = (GTextField)GetChildAt(1);
			m_Text_PlugIn_Name = (GTextField)GetChildAt(2);
			m_Show_Click = GetTransitionAt(0);
			m_Hide = GetTransitionAt(1);
			m_C = GetTransitionAt(2);
			m_D = GetTransitionAt(3);
		}

		/// <summary>
		/// Shortcut to the battle preparation that holds which fragment each wave has selected.
		/// </summary>
		private BattlePrepare BattlePrepare => Main.Game.BattlePrepare;

		/// <summary> 接受从供应栏拖来的插件碎片 </summary>
		public void Init(UI_C_Level_Plugin parent)
		{
			m_parent = parent;
			// Clearing first means calling Init again never adds a second drop handler.
			onDrop.Clear();
			onDrop.Add(context =>
			{
				// A drop carrying anything other than a plugin fragment is ignored and keeps
				// propagating.
				if (!(context.data is SystemPluginFragment fragment)) return;
				// Stops the drop from also reaching the slot's parents.
				context.StopPropagation();
				// A fragment that is already selected, for any wave, is deselected rather than
				// moved to this wave.
				if (BattlePrepare.PluginFragment_IsSelected(fragment))
				{
					BattlePrepare.PluginFragment_RemoveSelected(fragment);
					UICenter.PlaySE("OnLevel_Cancel");
				}
				else
				{
					BattlePrepare.PluginFragment_AddSelected(m_wave, fragment);
					UICenter.PlaySE("OnLevel_Select");
				}
				m_parent.Reload(false);
			});
		}

		public void SetWave(int wave)
		{
			m_wave = wave;
			// Fills the val variable of the wave text's template.
			m_Text_Wave.SetVar("val", wave.ToString()).FlushVars();
		}

		public bool CheckWaveIndex(int index)
		{
			return m_wave == index;
		}

		/// <summary> 显示这一波选中的碎片（null为空槽） </summary>
		public void SetFragments(SystemPluginFragment fragment)
		{
			// Controller page 0 shows an empty slot, page 1 a filled one.
			m_State.SetSelectedIndex(fragment == null ? 0 : 1);
			// Shows the local name of the fragment's first item, or nothing when the fragment is
			// null or has no items.
			m_Text_PlugIn_Name.text = fragment?.Items.FirstOrDefault()?.GetLocalName() ?? string.Empty;
		}
	}
}
