/*
 * Shows one equipment fragment as a button whose icon comes from an EquipmentSetting. Its look is
 * reset each time it is added to the stage. SetSetting passes the setting's texture to SetIcon,
 * which loads it through ResourceManager.
 */
using UnityEngine;
using Pelrero;
using Pelrero.EquipmentSystem;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_Btn_EquipFragment_Item : GButton
	{
		public Controller m_button;
		public GGraph m_iMG_Touch;
		public GLoader m_Loader;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_Init;
		public Transition m_Selected;
		public const string URL = "ui://jsuuai76cfyezr";

		public static UI_Btn_EquipFragment_Item CreateInstance()
		{
			return (UI_Btn_EquipFragment_Item)UIPackage.CreateObject("PelreroUI", "Btn_EquipFragment_Item");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_iMG_Touch = (GGraph)GetChildAt(0);
			m_Loader = (GLoader)GetChildAt(1);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_Init = GetTransitionAt(2);
			m_Selected = GetTransitionAt(3);
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();

			// Clear removes any handlers already registered on onAddedToStage, so only the reset
			// below runs there.
			this.onAddedToStage.Clear();
			this.onAddedToStage.Add(() =>
			{
				this.m_button.SetSelectedIndex(0);
				this.m_OverToUp.Play();
				// Calling Play and then Stop(true, false) jumps OverToUp straight to its end state
				// without running its complete callback, so an item that is added again shows the
				// up look at once.
				this.m_OverToUp.Stop(true, false);
			});
		}

		public void SetSetting(EquipmentSetting setting)
		{
			// A null setting returns early and leaves the current icon in place.
			if (null == setting)
			{
				return;
			}
			SetIcon(setting.Icon);
		}

		private void SetIcon(Texture2D icon)
		{
			this.m_Loader.url = ResourceManager.Inst.GetTextureUrl(icon);
		}
	}
}
