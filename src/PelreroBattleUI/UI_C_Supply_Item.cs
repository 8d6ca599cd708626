/*
 * Shows one card in the supply list: the turret's icon, its name badge and up to four take
 * buttons. Each button is bound through SetButtonSetting with a level delta. A click calls the
 * lottery's TryGain with this card's index and that delta, but only while the parent panel permits
 * operation. Init must therefore set the index before any click. SetButtonsHeight shares a fixed
 * height among the enabled buttons. SetUpdate_Refresh swaps the icon at a named point in the
 * refresh transition.
 */
using System;
using UnityEngine;
using FairyGUI;
using Pelrero.ConstructSystem;

namespace PelreroBattleUI
{
	public class UI_C_Supply_Item : GComponent
	{
		public Controller m_State;
		public GGraph m_Size;
		public GGraph m_n5;
		public GGraph m_n25;
		public GLoader m_Loader_Icon_Shadow;
		public GLoader m_Loader_Icon_1;
		public GLoader m_Loader_Icon_2;
		public GLoader m_Loader_Icon;
		public UI_C_Supply_Item_Name m_Text_TowerName;
		public UI_Btn_Get m_Btn_Gain;
		public UI_Btn_DownGet m_Btn_GainDowngrade;
		public UI_Btn_2To1 m_Btn_Gain2To1;
		public UI_Btn_3To1 m_Btn_Gain3To1;
		public UI_C_Supply_Item_ScanLight m_n24;
		public Transition m_HideButtons;
		public Transition m_ShowButtons;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_Get;
		public Transition m_GainDownGrade;
		public Transition m_Gain2To1;
		public Transition m_Gain3To1;
		public Transition m_Refresh;
		public Transition m_Init;
		public Transition m_Hide;
		public Transition m_Show;
		public Transition m_ClickAction;
		public const string URL = "ui://rkteh6xhq319aj";

		/// <summary>
		/// Card slot index passed to TryGain. It is set by Init and is 0 until then.
		/// </summary>
		int m_index;

		public static UI_C_Supply_Item CreateInstance()
		{
			return (UI_C_Supply_Item)UIPackage.CreateObject("PelreroBattleUI", "C_Supply_Item");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_State = GetControllerAt(0);
			m_Size = (GGraph)GetChildAt(0);
			m_n5 = (GGraph)GetChildAt(1);
			m_n25 = (GGraph)GetChildAt(2);
			m_Loader_Icon_Shadow = (GLoader)GetChildAt(3);
			m_Loader_Icon_1 = (GLoader)GetChildAt(4);
			m_Loader_Icon_2 = (GLoader)GetChildAt(5);
			m_Loader_Icon = (GLoader)GetChildAt(6);
			m_Text_TowerName = (UI_C_Supply_Item_Name)GetChildAt(7);
			m_Btn_Gain = (UI_Btn_Get)GetChildAt(8);
			m_Btn_GainDowngrade = (UI_Btn_DownGet)GetChildAt(9);
			m_Btn_Gain2To1 = (UI_Btn_2To1)GetChildAt(10);
			m_Btn_Gain3To1 = (UI_Btn_3To1)GetChildAt(11);
			m_n24 = (UI_C_Supply_Item_ScanLight)GetChildAt(12);
			m_HideButtons = GetTransitionAt(0);
			m_ShowButtons = GetTransitionAt(1);
			m_UpToOver = GetTransitionAt(2);
			m_OverToUp = GetTransitionAt(3);
			m_Get = GetTransitionAt(4);
			m_GainDownGrade = GetTransitionAt(5);
			m_Gain2To1 = GetTransitionAt(6);
			m_Gain3To1 = GetTransitionAt(7);
			m_Refresh = GetTransitionAt(8);
			m_Init = GetTransitionAt(9);
			m_Hide = GetTransitionAt(10);
			m_Show = GetTransitionAt(11);
			m_ClickAction = GetTransitionAt(12);
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			// Each time the card is added to the stage, the state controller goes back to its
			// first page.
			onAddedToStage.Add(() =>
			{
				m_State.SetSelectedIndex(0);
			});
		}
		
		public void Init(int index)
		{
			m_index = index;
		}
		public void ShowButtons()
		{
			// Buttons appear only if the supply panel currently permits operation; hiding is
			// always allowed.
			if (UICenter.View_Battle_Main.m_C_Supply.isPermitOperation)
				m_ShowButtons.Play();
		}
		public void HideButtons()
		{
			m_HideButtons.Play();
		}
		public void SetResult(ConstructSetting setting)
		{
			SetTurretName(setting);
			SetIcon(setting.Icon);
			// SetResult expects a non-null setting, because it reads its title, level and icon
			// directly.
			m_Init.Play();
		}
		public void SetSettingDefault(ConstructSetting setting)
		{
			// The deltas 0, -1, 1 and 2 used by these four setters must match the switch in
			// UI_C_Supply.OnGain.
			SetButtonSetting(m_Btn_Gain, setting, 0);
		}
		public void SetSettingDowngrade(ConstructSetting setting)
		{
			SetButtonSetting(m_Btn_GainDowngrade, setting, -1);
		}
		public void SetSetting2To1(ConstructSetting setting)
		{
			SetButtonSetting(m_Btn_Gain2To1, setting, 1);
		}
		public void SetSetting3To1(ConstructSetting setting)
		{
			SetButtonSetting(m_Btn_Gain3To1, setting, 2);
		}
		public void SetButtonsHeight()
		{
			// The using block disposes the buffer list when the method ends, including on the
			// early return.
			using(var list = Utility.Buffers.SpawnList<GObject>(null))
			{
				if (m_Btn_Gain.enabled)
					list.Add(m_Btn_Gain);
				else
					m_Btn_Gain.height = 0;
				if (m_Btn_GainDowngrade.enabled)
					list.Add(m_Btn_GainDowngrade);
				else
					m_Btn_GainDowngrade.height = 0;
				if (m_Btn_Gain2To1.enabled)
					list.Add(m_Btn_Gain2To1);
				else
					m_Btn_Gain2To1.height = 0;
				if (m_Btn_Gain3To1.enabled)
					list.Add(m_Btn_Gain3To1);
				else
					m_Btn_Gain3To1.height = 0;

				// With no enabled buttons, returning here avoids dividing by zero below.
				if (list.Count == 0)
					return ;

				// Integer division shares 132 units: for example 3 buttons get 44 each, 2 get 66
				// and 4 get 33.
				foreach (var item in list)
					item.height = 132 / list.Count;
			}
		}

		public void SetButtonSetting(GButton button, ConstructSetting setting, int levelDelta)
		{
			// The button is usable only when there is a target setting and the battle's turret
			// lottery is enabled.
			if(setting != null && Main.Battle.TurretLottery_Enable)
				button.enabled = true;
			else
				button.enabled = false;

			// Clearing first makes repeated calls replace the handlers instead of stacking them.
			button.onClick.Clear();
			button.onClick.Add(() => {
				// Permission is checked when the click happens, not when the button is bound.
				if (!UICenter.View_Battle_Main.m_C_Supply.isPermitOperation)
					return;
				if(Main.Battle.TurretLottery.TryGain(m_index, levelDelta))
					UICenter.PlaySE("OnPickSupply");
				else
					UICenter.PlaySE("OnUnavailableClick");

				// The buttons hide whether TryGain succeeded or not; only the sound differs.
				HideButtons();
			});
			button.onRollOver.Clear();
			button.onRollOver.Add(() => 
			{
				// The preview is pushed with this card as its key, so roll-out and removal from
				// stage can pop exactly this card's message.
				if (setting != null)
				{
					var construct = Main.Battle.ConstructLogic.GetConstructExampleBySetting(setting);
					UICenter.View_Battle_Main.BuildingMessage_Push(this, construct, 3);
				}
			});
			button.onRollOut.Clear();
			button.onRollOut.Add(() => 
			{
				UICenter.View_Battle_Main.BuildingMessage_Pop(this);
			});
			button.onRemovedFromStage.Clear();
			button.onRemovedFromStage.Add(() => 
			{
				UICenter.View_Battle_Main.BuildingMessage_Pop(this);
			});
		}
		void SetTurretName(ConstructSetting setting)
		{
			// Only the first character of the title is shown, so the title must be non-empty.
			m_Text_TowerName.m_Text_Type.text = setting.GetTitle().ToCharArray()[0].ToString();
			m_Text_TowerName.m_Text_Level.text = setting.TurretSetting.Level.ToString();
		}
		void SetIcon(Texture2D texture)
		{
			m_Loader_Icon.url = Pelrero.ResourceManager.Inst.GetTextureUrl(texture);
			m_Loader_Icon_Shadow.url = Pelrero.ResourceManager.Inst.GetTextureUrl(texture);
		}
		
		public void SetUpdate_Refresh(ConstructSetting targetSetting)
		{
			// A null target leaves the card unchanged, including the text.
			if (targetSetting == null) return;
			// The new icon goes into the secondary loader at once. The main icon and its shadow
			// change only when the refresh transition reaches its "NewTurret" hook, which this
			// method sets but does not play.
			m_Loader_Icon_1.url = Pelrero.ResourceManager.Inst.GetTextureUrl(targetSetting.Icon);
			m_Refresh.SetHook("NewTurret", () => 
			{
				m_Loader_Icon.url = Pelrero.ResourceManager.Inst.GetTextureUrl(targetSetting.Icon);
				m_Loader_Icon_Shadow.url = Pelrero.ResourceManager.Inst.GetTextureUrl(targetSetting.Icon);
			});

			SetUpdate_Text(targetSetting);
		}
		public void SetUpdate_Text(ConstructSetting targetSetting)
		{
			// The target's level and type are written to the "_New" fields and passed as values to
			// the upgrade, downgrade and refresh transitions, so whichever one plays shows the
			// target.
			m_Text_TowerName.m_Text_Level_New.text = targetSetting.TurretSetting.Level.ToString();
			m_Text_TowerName.m_Text_Type_New.text = targetSetting.GetTitle().ToCharArray()[0].ToString();

			m_Text_TowerName.m_Upgrade.SetValue ("Level", targetSetting.TurretSetting.Level.ToString());
			m_Text_TowerName.m_Downgrade.SetValue("Level", targetSetting.TurretSetting.Level.ToString());
			m_Text_TowerName.m_Refresh.SetValue  ("Type", targetSetting.GetTitle().ToCharArray()[0].ToString());
			m_Text_TowerName.m_Refresh.SetValue  ("Level", targetSetting.TurretSetting.Level.ToString());
		}
	}
}
