namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;
		
	public class UI_C_Elite01_Tool_06_Item02 : GComponent
	{
		public GImage m_n121;
		public Transition m_Down;
		public Transition m_Up;
		public Transition m_Anim;
		public const string URL = "ui://rkteh6xhle407f";

		public static UI_C_Elite01_Tool_06_Item02 CreateInstance()
		{
			return (UI_C_Elite01_Tool_06_Item02)UIPackage.CreateObject("PelreroBattleUI", "C_Elite01_Tool_06_Item02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n121 = (GImage)GetChildAt(0);
			// Three transitions are bound by position 0 to 2; reordering them in the package swaps
			// which field plays which animation, with no error.
			m_Down = GetTransitionAt(0);
			m_Up = GetTransitionAt(1);
			m_Anim = GetTransitionAt(2);
		}
	}
}
