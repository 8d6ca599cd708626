/*
 * Binds three images and two transitions for a part that appears twice inside
 * UI_C_Elite_09_Show_0X, as its children 0 and 1.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_09_Show_Body_L : GComponent
	{
		public GImage m_n8;
		public GImage m_n11;
		public GImage m_n13;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhixq0b2e9";

		public static UI_C_Elite_09_Show_Body_L CreateInstance()
		{
			// Each call creates a new instance from the PelreroBattleUI package with its own bound
			// fields.
			return (UI_C_Elite_09_Show_Body_L)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_09_Show_Body_L");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n8 = (GImage)GetChildAt(0);
			m_n11 = (GImage)GetChildAt(1);
			m_n13 = (GImage)GetChildAt(2);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
