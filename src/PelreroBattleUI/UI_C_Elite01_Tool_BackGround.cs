namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;
		
	public class UI_C_Elite01_Tool_BackGround : GComponent
	{
		public GImage m_n43;
		public GImage m_n44;
		public GImage m_n45;
		public GImage m_n48;
		public Transition m_Show;
		public Transition m_Anim;
		public const string URL = "ui://rkteh6xhle405u";

		public static UI_C_Elite01_Tool_BackGround CreateInstance()
		{
			return (UI_C_Elite01_Tool_BackGround)UIPackage.CreateObject("PelreroBattleUI", "C_Elite01_Tool_BackGround");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 to 3 must all be images. The suffixes m_n43 to m_n48 skip 46 and 47, so
			// they do not match the indices.
			m_n43 = (GImage)GetChildAt(0);
			m_n44 = (GImage)GetChildAt(1);
			m_n45 = (GImage)GetChildAt(2);
			m_n48 = (GImage)GetChildAt(3);
			m_Show = GetTransitionAt(0);
			m_Anim = GetTransitionAt(1);
		}
	}
}
