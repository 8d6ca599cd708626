/*
 * Binds the children, controller and transitions of the package component C_Level_Map_Terrain_Item
 * to typed fields once the button is built from its XML; CreateInstance builds it through
 * UIPackage by package and component name.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public partial class UI_C_Level_Map_Terrain_Item : GButton
	{
		public Controller m_button;
		public GGraph m_Img_Line;
		public GGraph m_BackGround;
		public GTextField m_Text_LifeTime;
		public GTextField m_Text_Point;
		public UI_Btn_ChangePoint m_Btn_Point_Increase;
		public UI_Btn_ChangePoint m_Btn_Point_Decrease;
		public GGraph m_Over;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_C;
		public Transition m_D;
		public const string URL = "ui://jsuuai76f77vb23h";

		public static UI_C_Level_Map_Terrain_Item CreateInstance()
		{
			return (UI_C_Level_Map_Terrain_Item)UIPackage.CreateObject("PelreroUI", "C_Level_Map_Terrain_Item");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Fields are filled by position, so the child order 0 to 6 and the transition order 0
			// to 3 must match the package layout; a reordered child makes a cast throw
			// InvalidCastException or silently binds the wrong object.
			m_button = GetControllerAt(0);
			m_Img_Line = (GGraph)GetChildAt(0);
			m_BackGround = (GGraph)GetChildAt(1);
			m_Text_LifeTime = (GTextField)GetChildAt(2);
			m_Text_Point = (GTextField)GetChildAt(3);
			m_Btn_Point_Increase = (UI_Btn_ChangePoint)GetChildAt(4);
			m_Btn_Point_Decrease = (UI_Btn_ChangePoint)GetChildAt(5);
			m_Over = (GGraph)GetChildAt(6);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_C = GetTransitionAt(2);
			m_D = GetTransitionAt(3);
		}
	}
}
