/*
 * Central part of UI_C_Elite_09_Show_0X. It binds seven images and one nested
 * UI_C_Elite_09_Show_Body_Head by index, plus m_Show and m_Idle. The head sits at index 1 between
 * images, so inserting or reordering children in the package shifts every later index and breaks
 * these casts.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_09_Show_Body_M : GComponent
	{
		public GImage m_Show_Body;
		public UI_C_Elite_09_Show_Body_Head m_Show_Body_Head;
		public GImage m_Body_G_00;
		public GImage m_Body_G_01;
		public GImage m_Body_L01;
		public GImage m_Body_R01;
		public GImage m_Body_R00;
		public GImage m_Body_L00;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhixq0b2e8";

		public static UI_C_Elite_09_Show_Body_M CreateInstance()
		{
			return (UI_C_Elite_09_Show_Body_M)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_09_Show_Body_M");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Show_Body = (GImage)GetChildAt(0);
			m_Show_Body_Head = (UI_C_Elite_09_Show_Body_Head)GetChildAt(1);
			m_Body_G_00 = (GImage)GetChildAt(2);
			m_Body_G_01 = (GImage)GetChildAt(3);
			m_Body_L01 = (GImage)GetChildAt(4);
			m_Body_R01 = (GImage)GetChildAt(5);
			// R00 takes index 6 and L00 takes index 7, the reverse of the L01 and R01 pair just
			// above.
			m_Body_R00 = (GImage)GetChildAt(6);
			m_Body_L00 = (GImage)GetChildAt(7);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
