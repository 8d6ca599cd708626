/*
 * Builds the main menu settings window and links each control to the shared SystemConfig from
 * Game.Data.systemSetting. Set first runs SetComboBoxes, which fills the resolution, display-mode
 * and language lists and selects the entries that match the current state. It also adds change
 * handlers that apply each choice to Screen, UICenter or Main.SetSoundVolume and store it in
 * config. Set then runs InitBySetting, which copies the saved volumes and mute flags onto the
 * sliders and checkboxes. The private properties reach into the item and volume subcomponents for
 * these controls.
 */
using System;
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using static Main;
using Pelrero;

namespace PelreroUI
{
	public partial class UI_C_MainMenu_ConfigWindow : GComponent
	{
		public GImage m_n28;
		public GTextField m_Text_Name;
		public UI_C_MainMenu_Config_Item m_C_resolution;
		public UI_C_MainMenu_Config_Item m_C_displayMode;
		public UI_C_MainMenu_Config_Item m_C_language;
		public UI_C_MainMenu_Config_Volume m_C_bgm;
		public UI_C_MainMenu_Config_Volume m_C_sfx;
		public Transition m_Show;
		public Transition m_Hide;

		public const string URL = "ui://jsuuai76rc43b2n3";

		public static UI_C_MainMenu_ConfigWindow CreateInstance()
		{
			return (UI_C_MainMenu_ConfigWindow)UIPackage.CreateObject("PelreroUI", "C_MainMenu_ConfigWindow");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n28 = (GImage)GetChildAt(0);
			m_Text_Name = (GTextField)GetChildAt(1);
			m_C_resolution = (UI_C_MainMenu_Config_Item)GetChildAt(2);
			m_C_displayMode = (UI_C_MainMenu_Config_Item)GetChildAt(3);
			m_C_language = (UI_C_MainMenu_Config_Item)GetChildAt(4);
			m_C_bgm = (UI_C_MainMenu_Config_Volume)GetChildAt(5);
			m_C_sfx = (UI_C_MainMenu_Config_Volume)GetChildAt(6);
			m_Show = GetTransitionAt(0);
			m_Hide = GetTransitionAt(1);
		}

		#region 属性
		/// <summary>
		/// The resolution combo box is reached under the name m_ComboBox_dpi.
		/// </summary>
		private UI_ComboBox_Config_MainMenu m_ComboBox_dpi
		{
			get => this.m_C_resolution.m_C_ComboBox;
		}
		private UI_ComboBox_Config_MainMenu m_ComboBox_display
		{
			get => this.m_C_displayMode.m_C_ComboBox;
		}
		private UI_ComboBox_Config_MainMenu m_ComboBox_language
		{
			get => this.m_C_language.m_C_ComboBox;
		}
		/// <summary>
		/// The music and sound-effect sliders and mute checkboxes belong to the two volume
		/// subcomponents.
		/// </summary>
		private UI_Slider_Music_MainMenu m_Bar_music
        {
			get => this.m_C_bgm.m_C_slider;
        }
		private UI_Btn_Check_MainMenu m_Btn_MusicMute
        {
			get => this.m_C_bgm.m_C_checkbox;
        }
		private UI_Slider_Music_MainMenu m_Bar_SoundEffect
		{
			get => this.m_C_sfx.m_C_slider;
		}
		private UI_Btn_Check_MainMenu m_Btn_SFXMute
        {
			get => this.m_C_sfx.m_C_checkbox;
        }
        #endregion

        /// <summary>
        /// 设置ComboBox的选择项
        /// </summary>
        public void SetComboBoxes()
        {
			// Options come from Screen.resolutions, written as width x height : refresh rate, for
			// example 1920x1080:60. The combo box index equals the array index, and the change
			// handler relies on that.
			Resolution[] res = Screen.resolutions;
			string[] option = new string[res.Length];
			// Stays 0, the first entry, when no resolution matches the saved width, height and
			// refresh rate exactly. If several entries match, the last one is selected.
			int selectedIndex = 0;
			SystemConfig config = Game.Data.systemSetting;
			for (int i = 0; i < option.Length; i++)
			{
				option[i] = res[i].width + "x" + res[i].height + ":" + res[i].refreshRate;
				if (res[i].width == config.resolutionWidth && res[i].height == config.resolutionHeight && res[i].refreshRate == config.resolutionRefreshRate)
                {
					selectedIndex = i;
                }
			}
			m_ComboBox_dpi.items = option;
            m_ComboBox_dpi.selectedIndex = selectedIndex;
			// The handler uses the res array captured here. It keeps the current full-screen state
			// and records the chosen resolution in config.
			m_ComboBox_dpi.onChanged.Add(() => {
                int index = m_ComboBox_dpi.selectedIndex;
				Screen.SetResolution(res[index].width, res[index].height, Screen.fullScreen, res[index].refreshRate);
				config.SetResolution(res[index].width, res[index].height, res[index].refreshRate);
            });

			// Labels follow the language current when this runs. Index 0 is windowed and index 1
			// is full screen in both sets.
			if (Utility.GameSystem.LocalizationSystem.LocalizationCenter.CurrentLanguage == "Chinese")
			{
				m_ComboBox_display.items = new string[] { "窗口显示", "全屏幕显示" };
			}
			else
			{
				m_ComboBox_display.items = new string[] { "Windowed", "Full Screen"};
			}
			if (Screen.fullScreen)
			{
				this.m_ComboBox_display.selectedIndex = 1;
			}
			else
			{
				this.m_ComboBox_display.selectedIndex = 0;
			}
			this.m_ComboBox_display.onChanged.Add(() =>
			{
				switch (m_ComboBox_display.selectedIndex)
				{
					case 0:
						Screen.fullScreen = false;
                        config.fullScreen = false;
						break;
					case 1:
						Screen.fullScreen = true;
                        config.fullScreen = true;
						break;
				}
            });

			// The language labels are fixed, with index 0 for Chinese and 1 for English. If the
			// current language is neither, the selected index is not set here.
			m_ComboBox_language.items = new string[] { "中文", "English"};
			if (Utility.GameSystem.LocalizationSystem.LocalizationCenter.CurrentLanguage.Equals("Chinese"))
			{
				m_ComboBox_language.selectedIndex = 0;
			}
			else if(Utility.GameSystem.LocalizationSystem.LocalizationCenter.CurrentLanguage.Equals("English"))
            {
				m_ComboBox_language.selectedIndex = 1;
            }
			m_ComboBox_language.onChanged.Add(() =>
            {
				// Each choice switches the UI language through UICenter and stores it in config.
				// Indices other than 0 and 1 do nothing.
				switch (m_ComboBox_language.selectedIndex)
				{
					case 0:
						UICenter.ChangeLanguage(SystemLanguage.Chinese);
                        config.language = SystemLanguage.Chinese;
						break;
					case 1:
						UICenter.ChangeLanguage(SystemLanguage.English);
                        config.language = SystemLanguage.English;
						break;
				}
			});

            #region 音量
			// Moving the slider stores its value as a float and clears the mute flag, then
			// unchecks the mute box to match.
			this.m_Bar_music.onChanged.Add(() =>
			{
				config.musicVolume = (float)m_Bar_music.value;
				config.musicMute = false;
				Main.SetSoundVolume(config);
                m_Btn_MusicMute.selected = false;
                m_Btn_MusicMute.m_DownToOver.Play();
            });
			this.m_Bar_SoundEffect.onChanged.Add(() =>
			{
				config.effectsVolume = (float)m_Bar_SoundEffect.value;
				config.effectsMute = false;
                Main.SetSoundVolume(config);
                m_Btn_SFXMute.selected = false;
                m_Btn_SFXMute.m_DownToOver.Play();
            });

			// Muting stores the flag and shows the slider at 0 but keeps config.musicVolume, so
			// unmuting moves the slider back to the stored volume.
			this.m_Btn_MusicMute.onChanged.Add(() =>
			{
				config.musicMute = m_Btn_MusicMute.selected;
                Main.SetSoundVolume(config);
                if (this.m_Btn_MusicMute.selected == true)
				{
					this.m_Bar_music.value = 0;
				}
				else
				{
					this.m_Bar_music.value = config.musicVolume;
				}
			});
			// Applies the same mute rule to sound effects, using config.effectsVolume.
			this.m_Btn_SFXMute.onChanged.Add(() =>
			{
				config.effectsMute = m_Btn_SFXMute.selected;
                Main.SetSoundVolume(config);
                if (this.m_Btn_SFXMute.selected == true)
				{
					this.m_Bar_SoundEffect.value = 0;
				}
				else
				{
					this.m_Bar_SoundEffect.value = config.effectsVolume;
				}
			});
            #endregion
        }

		/// <summary>
		/// 根据设置文件修改UI初始状态
		/// </summary>
        public void InitBySetting()
        {
			// The sliders get the stored volumes first, then any channel with its mute flag set is
			// shown at 0. Its volume stays in config.
			SystemConfig config = Game.Data.systemSetting;
			this.m_Bar_music.value = config.musicVolume;
			this.m_Bar_SoundEffect.value = config.effectsVolume;

			this.m_Btn_MusicMute.Init(config.musicMute);
			this.m_Btn_SFXMute.Init(config.effectsMute);

			if (config.musicMute == true)
			{
				this.m_Bar_music.value = 0;
			}
			if (config.effectsMute == true)
			{
				this.m_Bar_SoundEffect.value = 0;
			}
		}

		/// <summary>
		/// 设置ComboBox与设置文件
		/// </summary>
        public void Set()
        {
			// The combo boxes are filled and hooked up before the saved volumes and mute states
			// are applied to the sliders and checkboxes.
			SetComboBoxes();
			InitBySetting();
        }
    }
}
