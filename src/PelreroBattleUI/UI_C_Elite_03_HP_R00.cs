namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;
		
	public class UI_C_Elite_03_HP_R00 : GComponent
	{
		public GImage m_n2;
		public GImage m_n3;
		public GImage m_n4;
		public GImage m_n5;
		public GImage m_n6;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhsolbb2bz";

		public static UI_C_Elite_03_HP_R00 CreateInstance()
		{
			return (UI_C_Elite_03_HP_R00)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_03_HP_R00");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Images m_n2 to m_n6 take indices 0 to 4 consecutively, so here the suffix minus two
			// equals the index.
			m_n2 = (GImage)GetChildAt(0);
			m_n3 = (GImage)GetChildAt(1);
			m_n4 = (GImage)GetChildAt(2);
			m_n5 = (GImage)GetChildAt(3);
			m_n6 = (GImage)GetChildAt(4);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
