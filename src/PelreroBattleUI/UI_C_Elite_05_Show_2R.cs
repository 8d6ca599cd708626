/*
 * Assembles the deepest level of the Show chain from two Show_L parts, a head component, four head
 * images and a body component, plus six transitions. All of them are read by position after the
 * base class builds the tree.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_05_Show_2R : GComponent
	{
		public UI_C_Elite_05_Show_L m_Show_L;
		public UI_C_Elite_05_Show_L m_Show_R;
		public UI_C_Elite_Show_Head m_Show_Head;
		public GImage m_Show_Head_HZ_03;
		public GImage m_Show_Head_HZ_02;
		public GImage m_Show_Head_HZ_01;
		public GImage m_Show_Head_HZ_00;
		public UI_C_Elite_05_Show_Body m_Show_Body;
		public Transition m_Show;
		public Transition m_Idle;
		public Transition m_State_0;
		public Transition m_State_1;
		public Transition m_State_2;
		public Transition m_State_3;

		public const string URL = "ui://rkteh6xhixq0b2dv";

		public static UI_C_Elite_05_Show_2R CreateInstance()
		{
			return (UI_C_Elite_05_Show_2R)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_05_Show_2R");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Show_L = (UI_C_Elite_05_Show_L)GetChildAt(0);
			// Both side parts use the same class, so this slot is also typed UI_C_Elite_05_Show_L,
			// and only the index tells the two apart.
			m_Show_R = (UI_C_Elite_05_Show_L)GetChildAt(1);
			m_Show_Head = (UI_C_Elite_Show_Head)GetChildAt(2);
			// The four HZ images sit at indexes 3 to 6 in reverse numeric order, so HZ_03 is index
			// 3 and HZ_00 is index 6.
			m_Show_Head_HZ_03 = (GImage)GetChildAt(3);
			m_Show_Head_HZ_02 = (GImage)GetChildAt(4);
			m_Show_Head_HZ_01 = (GImage)GetChildAt(5);
			m_Show_Head_HZ_00 = (GImage)GetChildAt(6);
			m_Show_Body = (UI_C_Elite_05_Show_Body)GetChildAt(7);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
			m_State_0 = GetTransitionAt(2);
			m_State_1 = GetTransitionAt(3);
			m_State_2 = GetTransitionAt(4);
			m_State_3 = GetTransitionAt(5);
		}
	}
}
