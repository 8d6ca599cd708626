namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;
		
	public class UI_C_Elite01_Tool_Map : GComponent
	{
		public GImage m_n121;
		public GImage m_n118;
		public GImage m_n119;
		public GImage m_n116;
		public GImage m_n115;
		public GImage m_n87;
		public UI_C_Elite01_Map_TowerItem m_C_Tower_N11;
		public UI_C_Elite01_Map_TowerItem m_C_Tower_01;
		public UI_C_Elite01_Map_TowerItem m_C_Tower_11;
		public UI_C_Elite01_Map_TowerItem m_C_Tower_N10;
		public UI_C_Elite01_Map_TowerItem m_C_Tower_10;
		public UI_C_Elite01_Map_TowerItem m_C_Tower_N1N1;
		public UI_C_Elite01_Map_TowerItem m_C_Tower_0N1;
		public UI_C_Elite01_Map_TowerItem m_C_Tower_1N1;
		public Transition m_Rotate;
		public Transition m_Wink;
		public const string URL = "ui://rkteh6xhle405o";

		public static UI_C_Elite01_Tool_Map CreateInstance()
		{
			return (UI_C_Elite01_Tool_Map)UIPackage.CreateObject("PelreroBattleUI", "C_Elite01_Tool_Map");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n121 = (GImage)GetChildAt(0);
			m_n118 = (GImage)GetChildAt(1);
			m_n119 = (GImage)GetChildAt(2);
			m_n116 = (GImage)GetChildAt(3);
			m_n115 = (GImage)GetChildAt(4);
			m_n87 = (GImage)GetChildAt(5);
			// The tower fields occupy indices 6 to 13 in declared order. That order follows the
			// package's child list, so moving a tower in the editor remaps these fields.
			m_C_Tower_N11 = (UI_C_Elite01_Map_TowerItem)GetChildAt(6);
			m_C_Tower_01 = (UI_C_Elite01_Map_TowerItem)GetChildAt(7);
			m_C_Tower_11 = (UI_C_Elite01_Map_TowerItem)GetChildAt(8);
			m_C_Tower_N10 = (UI_C_Elite01_Map_TowerItem)GetChildAt(9);
			m_C_Tower_10 = (UI_C_Elite01_Map_TowerItem)GetChildAt(10);
			m_C_Tower_N1N1 = (UI_C_Elite01_Map_TowerItem)GetChildAt(11);
			m_C_Tower_0N1 = (UI_C_Elite01_Map_TowerItem)GetChildAt(12);
			m_C_Tower_1N1 = (UI_C_Elite01_Map_TowerItem)GetChildAt(13);
			m_Rotate = GetTransitionAt(0);
			m_Wink = GetTransitionAt(1);
		}
	}
}
