/*
 * Binds one image and one m_Idle transition, both at index 0, for the body slot of
 * UI_C_Elite_10_Show.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_10_Show_Body : GComponent
	{
		public GImage m_n67;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhmcyqb2g8";

		public static UI_C_Elite_10_Show_Body CreateInstance()
		{
			return (UI_C_Elite_10_Show_Body)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_10_Show_Body");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n67 = (GImage)GetChildAt(0);
			m_Idle = GetTransitionAt(0);
		}
	}
}
