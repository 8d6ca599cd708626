/*
 * Innermost hand part. It binds two images and the m_Show and m_Idle transitions by index, for
 * UI_C_Elite_09_Show_L_Hand_1X to hold.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_09_Show_L_Hand_2R : GComponent
	{
		public GImage m_n7;
		public GImage m_n9;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhixq0b2e7";

		public static UI_C_Elite_09_Show_L_Hand_2R CreateInstance()
		{
			return (UI_C_Elite_09_Show_L_Hand_2R)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_09_Show_L_Hand_2R");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n7 = (GImage)GetChildAt(0);
			m_n9 = (GImage)GetChildAt(1);
			// Swapping the two transitions in the package would swap which one each field plays.
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
