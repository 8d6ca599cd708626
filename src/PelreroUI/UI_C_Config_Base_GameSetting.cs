// FairyGUI binding of PelreroUI component C_Config_Base_GameSetting (one game option with its preview; missing from the sources), written from this game's callers.
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using UnityEngine.Video;
using Utility.GameSystem.Miscellaneous;

namespace PelreroUI
{
	public class UI_C_Config_Base_GameSetting : GComponent
	{
		public GGraph m_Size;
		public UI_C_Config_Base_GameSetting_Video m_Loader_Video;
		public GGraph m_Line_0;
		public GGraph m_Line_1;
		public UI_Btn_Check m_Btn_Show;
		public GTextField m_Text_title;
		public const string URL = "ui://jsuuai76uqi8b2oo";

		public static UI_C_Config_Base_GameSetting CreateInstance()
		{
			return (UI_C_Config_Base_GameSetting)UIPackage.CreateObject("PelreroUI", "C_Config_Base_GameSetting");
		}

		/// <summary>
		/// Positional binding: the child order in the package must match these indices.
		/// </summary>
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Size = (GGraph)GetChildAt(0);
			m_Loader_Video = (UI_C_Config_Base_GameSetting_Video)GetChildAt(1);
			m_Line_0 = (GGraph)GetChildAt(2);
			m_Line_1 = (GGraph)GetChildAt(3);
			m_Btn_Show = (UI_Btn_Check)GetChildAt(4);
			m_Text_title = (GTextField)GetChildAt(5);
		}

		/// <summary>
		/// Player created by the latest SetLoader_VideoClip; each call replaces it.
		/// </summary>
		FairyGuiVideoPlayer m_player;

		/// <summary> 预览为视频（Resources路径）：悬停时播放 </summary>
		public void SetLoader_VideoClip(string url)
		{
			// Loads the clip from Resources at url into a player sized to the loader's initial
			// width and height, and shows the player's render texture in the loader.
			var loader = m_Loader_Video.m_Loader_Video;
			m_player = FairyGuiVideoHelper.GetVideoPlayer(Resources.Load<VideoClip>(url), loader.initWidth, loader.initHeight, 0);
			loader.texture = new NTexture(m_player.renderTexture);

			VideoPlayer videoPlayer = m_player.videoPlayer;
			// The handlers are cleared before they are added so that an item reused from the list
			// pool does not stack them. Unity's VideoPlayer.Stop also resets playback to the
			// start, so each hover replays from the beginning.
			onRollOver.Clear();
			onRollOver.Add(() => videoPlayer.Play());
			onRollOut.Clear();
			onRollOut.Add(() => videoPlayer.Stop());
		}
	}
}
