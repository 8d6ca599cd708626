namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;
		
	public class UI_C_Elite01_Tool_06 : GComponent
	{
		public GImage m_n067;
		public GImage m_n068;
		/// <summary>
		/// The item fields take children 2 through 26 in declaration order. Their numeric suffixes
		/// skip from 069 to 095 and from 096 to 100, so the suffix is not the child index (m_n100
		/// is child 5).
		/// </summary>
		public UI_C_Elite01_Tool_06_Item02 m_n069;
		public UI_C_Elite01_Tool_06_Item02 m_n095;
		public UI_C_Elite01_Tool_06_Item02 m_n096;
		public UI_C_Elite01_Tool_06_Item02 m_n100;
		public UI_C_Elite01_Tool_06_Item02 m_n101;
		public UI_C_Elite01_Tool_06_Item02 m_n102;
		public UI_C_Elite01_Tool_06_Item02 m_n103;
		public UI_C_Elite01_Tool_06_Item02 m_n104;
		public UI_C_Elite01_Tool_06_Item02 m_n105;
		public UI_C_Elite01_Tool_06_Item02 m_n106;
		public UI_C_Elite01_Tool_06_Item02 m_n107;
		public UI_C_Elite01_Tool_06_Item02 m_n108;
		public UI_C_Elite01_Tool_06_Item02 m_n109;
		public UI_C_Elite01_Tool_06_Item02 m_n110;
		public UI_C_Elite01_Tool_06_Item02 m_n111;
		public UI_C_Elite01_Tool_06_Item02 m_n112;
		public UI_C_Elite01_Tool_06_Item02 m_n113;
		public UI_C_Elite01_Tool_06_Item02 m_n114;
		public UI_C_Elite01_Tool_06_Item02 m_n115;
		public UI_C_Elite01_Tool_06_Item02 m_n116;
		public UI_C_Elite01_Tool_06_Item02 m_n117;
		public UI_C_Elite01_Tool_06_Item02 m_n118;
		public UI_C_Elite01_Tool_06_Item02 m_n119;
		public UI_C_Elite01_Tool_06_Item02 m_n120;
		public UI_C_Elite01_Tool_06_Item02 m_n121;
		public Transition m_Show;
		public Transition m_Anim;
		public const string URL = "ui://rkteh6xhle405v";

		public static UI_C_Elite01_Tool_06 CreateInstance()
		{
			return (UI_C_Elite01_Tool_06)UIPackage.CreateObject("PelreroBattleUI", "C_Elite01_Tool_06");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n067 = (GImage)GetChildAt(0);
			m_n068 = (GImage)GetChildAt(1);
			// Each cast needs the child at that index to be of the named type. If an image is
			// inserted before the items, the cast throws InvalidCastException; if the items are
			// reordered among themselves, a field binds a different item.
			m_n069 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(2);
			m_n095 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(3);
			m_n096 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(4);
			m_n100 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(5);
			m_n101 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(6);
			m_n102 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(7);
			m_n103 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(8);
			m_n104 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(9);
			m_n105 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(10);
			m_n106 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(11);
			m_n107 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(12);
			m_n108 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(13);
			m_n109 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(14);
			m_n110 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(15);
			m_n111 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(16);
			m_n112 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(17);
			m_n113 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(18);
			m_n114 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(19);
			m_n115 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(20);
			m_n116 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(21);
			m_n117 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(22);
			m_n118 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(23);
			m_n119 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(24);
			m_n120 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(25);
			m_n121 = (UI_C_Elite01_Tool_06_Item02)GetChildAt(26);
			// Transitions are indexed separately from children, so m_Show is transition 0 even
			// though child 0 is an image.
			m_Show = GetTransitionAt(0);
			m_Anim = GetTransitionAt(1);
		}
	}
}
