/*
 * Inner layer of that hand. It binds one image and an m_Idle transition at index 0, separate from
 * the m_Idle of UI_C_Elite_10_Show_Hand_L00.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_10_Show_Hand_L01 : GComponent
	{
		public GImage m_n69;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhmcyqb2g5";

		public static UI_C_Elite_10_Show_Hand_L01 CreateInstance()
		{
			return (UI_C_Elite_10_Show_Hand_L01)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_10_Show_Hand_L01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n69 = (GImage)GetChildAt(0);
			m_Idle = GetTransitionAt(0);
		}
	}
}
