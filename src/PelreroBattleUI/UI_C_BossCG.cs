/*
 * Boss cutscene panel that binds a state controller, a loader, name text, a close button and three
 * transitions. Callers can route a video clip into the loader and set the boss name.
 * GetVideoPlayer builds a player sized to the loader's initial size and points the loader's
 * texture at the player's render texture, so frames the player draws appear in the panel.
 */
using UnityEngine;
using UnityEngine.Video;
using FairyGUI;
using FairyGUI.Utils;
using Utility.GameSystem.Miscellaneous;
namespace PelreroBattleUI
{
	public class UI_C_BossCG : GComponent
	{
		public Controller m_State;
		public GGraph m_n1;
		public GLoader m_Loader_BossCG;
		public GTextField m_Img_BossCG_Name;
		public GGraph m_Img_BossCG_Line;
		public UI_Btn_BossCG_Close m_Btn_Close;
		public Transition m_Start;
		public Transition m_Hide;
		public Transition m_Show;

		public const string URL = "ui://rkteh6xhlygjb1zx";

		public static UI_C_BossCG CreateInstance()
		{
			return (UI_C_BossCG)UIPackage.CreateObject("PelreroBattleUI", "C_BossCG");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_State = GetControllerAt(0);
			m_n1 = (GGraph)GetChildAt(0);
			m_Loader_BossCG = (GLoader)GetChildAt(1);
			m_Img_BossCG_Name = (GTextField)GetChildAt(2);
			m_Img_BossCG_Line = (GGraph)GetChildAt(3);
			m_Btn_Close = (UI_Btn_BossCG_Close)GetChildAt(4);
			m_Start = GetTransitionAt(0);
			m_Hide = GetTransitionAt(1);
			m_Show = GetTransitionAt(2);
		}
		public FairyGuiVideoPlayer GetVideoPlayer(VideoClip cutscene)
		{
			// Uses initWidth and initHeight rather than the current size, so the render texture
			// matches the size defined in the package.
			FairyGuiVideoPlayer player = FairyGuiVideoHelper.GetVideoPlayer(cutscene,this.m_Loader_BossCG.initWidth,this.m_Loader_BossCG.initHeight);
			// Each call wraps a fresh NTexture around the new player's render texture and replaces
			// whatever texture the loader showed before.
			this.m_Loader_BossCG.texture = new NTexture(player.renderTexture);
			return player;
		}
		public void SetBossName(string name)
		{
			m_Img_BossCG_Name.text = name;
		}
	}
}
