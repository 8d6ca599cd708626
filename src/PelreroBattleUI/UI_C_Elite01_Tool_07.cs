namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;
		
	public class UI_C_Elite01_Tool_07 : GComponent
	{
		public GImage m_n75;
		public GImage m_n82;
		public Transition m_Show;
		public const string URL = "ui://rkteh6xhle405w";

		public static UI_C_Elite01_Tool_07 CreateInstance()
		{
			return (UI_C_Elite01_Tool_07)UIPackage.CreateObject("PelreroBattleUI", "C_Elite01_Tool_07");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Only two images and one transition are bound; any child or transition added after
			// them in the package stays unbound here.
			m_n75 = (GImage)GetChildAt(0);
			m_n82 = (GImage)GetChildAt(1);
			m_Show = GetTransitionAt(0);
		}
	}
}
