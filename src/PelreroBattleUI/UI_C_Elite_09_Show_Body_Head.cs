/*
 * Leaf part held by UI_C_Elite_09_Show_Body_M at child index 1. It binds six images and the m_Show
 * and m_Idle transitions by position.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_09_Show_Body_Head : GComponent
	{
		public GImage m_n5;
		public GImage m_n22;
		public GImage m_n23;
		public GImage m_n24;
		public GImage m_n25;
		public GImage m_n26;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhixq0b2ea";

		public static UI_C_Elite_09_Show_Body_Head CreateInstance()
		{
			return (UI_C_Elite_09_Show_Body_Head)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_09_Show_Body_Head");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Field numbers do not match indices: m_n5 is index 0 and m_n22 to m_n26 are indices 1
			// to 5. The index, not the name, decides which child each field receives.
			m_n5 = (GImage)GetChildAt(0);
			m_n22 = (GImage)GetChildAt(1);
			m_n23 = (GImage)GetChildAt(2);
			m_n24 = (GImage)GetChildAt(3);
			m_n25 = (GImage)GetChildAt(4);
			m_n26 = (GImage)GetChildAt(5);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
