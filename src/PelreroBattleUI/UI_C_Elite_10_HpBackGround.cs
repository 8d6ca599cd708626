/*
 * Binds ten images, at indices 0 through 9, to fields m_n6 through m_n15, with no transitions.
 * Each field's number equals its index plus six.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_10_HpBackGround : GComponent
	{
		public GImage m_n6;
		public GImage m_n7;
		public GImage m_n8;
		public GImage m_n9;
		public GImage m_n10;
		public GImage m_n11;
		public GImage m_n12;
		public GImage m_n13;
		public GImage m_n14;
		public GImage m_n15;
		public const string URL = "ui://rkteh6xhnxrvm9";

		public static UI_C_Elite_10_HpBackGround CreateInstance()
		{
			return (UI_C_Elite_10_HpBackGround)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_10_HpBackGround");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// A package component with fewer than ten children, or one with a non-image child in
			// these slots, makes binding fail before every field is set.
			m_n6 = (GImage)GetChildAt(0);
			m_n7 = (GImage)GetChildAt(1);
			m_n8 = (GImage)GetChildAt(2);
			m_n9 = (GImage)GetChildAt(3);
			m_n10 = (GImage)GetChildAt(4);
			m_n11 = (GImage)GetChildAt(5);
			m_n12 = (GImage)GetChildAt(6);
			m_n13 = (GImage)GetChildAt(7);
			m_n14 = (GImage)GetChildAt(8);
			m_n15 = (GImage)GetChildAt(9);
		}
	}
}
