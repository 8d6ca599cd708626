// FairyGUI binding of PelreroUI component C_Config_Base_GameSetting_Video (preview of a game option; missing from the sources), written from this game's callers.
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	/// <summary>
	/// Preview box of one option row. The row fills m_Loader_Video with either an image URL or a
	/// video render texture.
	/// </summary>
	public class UI_C_Config_Base_GameSetting_Video : GComponent
	{
		public Controller m_State;
		public GLoader m_Loader_Video;
		public UI_Btn_Config_Base_GameSetting_Video_Play m_Btn_Play;
		public Transition m_ToPlay;
		public Transition m_ToPause;
		public Transition m_Init;
		public const string URL = "ui://jsuuai76uqi8b2op";

		public static UI_C_Config_Base_GameSetting_Video CreateInstance()
		{
			return (UI_C_Config_Base_GameSetting_Video)UIPackage.CreateObject("PelreroUI", "C_Config_Base_GameSetting_Video");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Indices follow the package order of controllers, children and transitions.
			m_State = GetControllerAt(0);
			m_Loader_Video = (GLoader)GetChildAt(0);
			m_Btn_Play = (UI_Btn_Config_Base_GameSetting_Video_Play)GetChildAt(1);
			m_ToPlay = GetTransitionAt(0);
			m_ToPause = GetTransitionAt(1);
			m_Init = GetTransitionAt(2);
		}
	}
}
