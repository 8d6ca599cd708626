// FairyGUI binding of PelreroUI component C_Config_Base (screen, language and volume settings; missing from the sources), written from this game's callers.
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Utility.GameSystem.LocalizationSystem;

namespace PelreroUI
{
	public class UI_C_Config_Base : GComponent
	{
		public GTextField m_n56;
		public GTextField m_n57;
		public GTextField m_display;
		public GGraph m_n59;
		public GTextField m_n60;
		public GTextField m_n61;
		public UI_Slider_Music m_Bar_music;
		public GTextField m_n63;
		public UI_Slider_Music m_Bar_SoundEffect;
		public GTextField m_n67;
		public GTextField m_n68;
		public UI_ComboBox_Config m_ComboBox_dpi;
		public UI_ComboBox_Config m_ComboBox_display;
		public UI_ComboBox_Config m_ComboBox_language;
		public UI_Btn_Check m_Btn_MusicMute;
		public UI_Btn_Check m_Btn_SFXMute;
		public const string URL = "ui://jsuuai76na5n18y";

		public static UI_C_Config_Base CreateInstance()
		{
			return (UI_C_Config_Base)UIPackage.CreateObject("PelreroUI", "C_Config_Base");
		}

		/// <summary>
		/// Positional binding: each index must match the child order in the package, or the cast
		/// throws.
		/// </summary>
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n56 = (GTextField)GetChildAt(0);
			m_n57 = (GTextField)GetChildAt(1);
			m_display = (GTextField)GetChildAt(2);
			m_n59 = (GGraph)GetChildAt(3);
			m_n60 = (GTextField)GetChildAt(4);
			m_n61 = (GTextField)GetChildAt(5);
			m_Bar_music = (UI_Slider_Music)GetChildAt(6);
			m_n63 = (GTextField)GetChildAt(7);
			m_Bar_SoundEffect = (UI_Slider_Music)GetChildAt(8);
			m_n67 = (GTextField)GetChildAt(9);
			m_n68 = (GTextField)GetChildAt(10);
			m_ComboBox_dpi = (UI_ComboBox_Config)GetChildAt(11);
			m_ComboBox_display = (UI_ComboBox_Config)GetChildAt(12);
			m_ComboBox_language = (UI_ComboBox_Config)GetChildAt(13);
			m_Btn_MusicMute = (UI_Btn_Check)GetChildAt(14);
			m_Btn_SFXMute = (UI_Btn_Check)GetChildAt(15);
		}

		/// <summary>
		/// Fills the three combo boxes from the current screen and the stored system setting, then
		/// wires every control to write back to that setting. Each onChanged is cleared before its
		/// handler is added, so calling this again leaves one handler per control.
		/// </summary>
		public void SetComboBoxes()
		{
			var config = Main.Game.Data.systemSetting;

			Resolution[] res = Screen.resolutions;
			string[] resString = new string[res.Length];
			// The selection stays at 0 unless width, height and refresh rate all match the stored
			// values; if several entries match, the last one wins. For example, a stored 1920x1080
			// at 60 found at position 5 selects entry 5, labelled "1920x1080:60".
			int index = 0;
			for (int i = 0; i < res.Length; i++)
			{
				resString[i] = res[i].width + "x" + res[i].height + ":" + res[i].refreshRate;
				if (res[i].width == config.resolutionWidth && res[i].height == config.resolutionHeight && res[i].refreshRate == config.resolutionRefreshRate)
					index = i;
			}
			m_ComboBox_dpi.items = resString;
			m_ComboBox_dpi.selectedIndex = index;
			m_ComboBox_dpi.onChanged.Clear();
			m_ComboBox_dpi.onChanged.Add(() =>
			{
				// The handler captures this call's res array, so the selected index maps into the
				// same list that the labels were built from. The new size is applied with the
				// current fullscreen mode kept, then stored.
				var r = res[m_ComboBox_dpi.selectedIndex];
				Screen.SetResolution(r.width, r.height, Screen.fullScreen, r.refreshRate);
				config.SetResolution(r.width, r.height, r.refreshRate);
			});

			// Labels are Chinese only when the current language is exactly "Chinese", otherwise
			// English. Index 1 means full screen, both when reading the screen and in the handler
			// below.
			m_ComboBox_display.items = LocalizationCenter.CurrentLanguage == "Chinese"
				? new[] { "窗口显示", "全屏幕显示" }
				: new[] { "Windowed", "Full Screen" };
			m_ComboBox_display.selectedIndex = Screen.fullScreen ? 1 : 0;
			m_ComboBox_display.onChanged.Clear();
			m_ComboBox_display.onChanged.Add(() =>
			{
				Screen.fullScreen = m_ComboBox_display.selectedIndex == 1;
				config.fullScreen = m_ComboBox_display.selectedIndex == 1;
			});

			m_ComboBox_language.items = new[] { "中文", "English" };
			// Index 1 shows only for "English", so any other current language shows 中文; the
			// handler maps index 1 to English and anything else to Chinese.
			m_ComboBox_language.selectedIndex = LocalizationCenter.CurrentLanguage == "English" ? 1 : 0;
			m_ComboBox_language.onChanged.Clear();
			m_ComboBox_language.onChanged.Add(() =>
			{
				config.language = m_ComboBox_language.selectedIndex == 1 ? SystemLanguage.English : SystemLanguage.Chinese;
				UICenter.ChangeLanguage(config.language);
			});

			m_Bar_music.onChanged.Clear();
			// Moving a volume slider always unmutes that channel: it stores the volume, clears the
			// mute flag, applies the sound settings, unchecks the mute button and plays its
			// transition.
			m_Bar_music.onChanged.Add(() =>
			{
				config.musicVolume = (float)m_Bar_music.value;
				config.musicMute = false;
				Main.SetSoundVolume(config);
				m_Btn_MusicMute.selected = false;
				m_Btn_MusicMute.m_DownToOver.Play();
			});
			m_Bar_SoundEffect.onChanged.Clear();
			m_Bar_SoundEffect.onChanged.Add(() =>
			{
				config.effectsVolume = (float)m_Bar_SoundEffect.value;
				config.effectsMute = false;
				Main.SetSoundVolume(config);
				m_Btn_SFXMute.selected = false;
				m_Btn_SFXMute.m_DownToOver.Play();
			});

			m_Btn_MusicMute.onChanged.Clear();
			m_Btn_MusicMute.onChanged.Add(() =>
			{
				// The stored volume is not overwritten when muting, so unmuting puts the slider
				// back to it. For example, with a volume of 0.7 the slider shows 0 while muted and
				// 0.7 after unmuting.
				config.musicMute = m_Btn_MusicMute.selected;
				Main.SetSoundVolume(config);
				m_Bar_music.value = config.musicMute ? 0 : config.musicVolume;
			});
			m_Btn_SFXMute.onChanged.Clear();
			m_Btn_SFXMute.onChanged.Add(() =>
			{
				config.effectsMute = m_Btn_SFXMute.selected;
				Main.SetSoundVolume(config);
				m_Bar_SoundEffect.value = config.effectsMute ? 0 : config.effectsVolume;
			});
		}

		/// <summary>
		/// Shows a muted channel's slider at 0 and an unmuted one at its stored volume, and passes
		/// each mute flag to its check button.
		/// </summary>
		public void InitBySetting()
		{
			var config = Main.Game.Data.systemSetting;
			m_Bar_music.value = config.musicMute ? 0 : config.musicVolume;
			m_Bar_SoundEffect.value = config.effectsMute ? 0 : config.effectsVolume;
			m_Btn_MusicMute.Init(config.musicMute);
			m_Btn_SFXMute.Init(config.effectsMute);
		}
	}
}
