/*
 * Binds a component of one image followed by twenty-two instances of
 * UI_C_Boss_Hp_FinalText_B_Dengdai_D, plus Show and Idle transitions. Each nested instance has its
 * own set of five transitions, so they can be played independently. The fields are bound one by
 * one rather than collected in an array. Code that needs to act on all of them must name each
 * field, and adding a child in the package means adding a field and a line here.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_Hp_FinalText_B_Dengdai_1 : GComponent
	{
		/// <summary>
		/// The image is child 0, and all later children are nested components.
		/// </summary>
		public GImage m_n71;
		/// <summary>
		/// The field names skip from m_n44 to m_n72, while the indexes run without gaps from 1 to
		/// 22.
		/// </summary>
		public UI_C_Boss_Hp_FinalText_B_Dengdai_D m_n44;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_D m_n72;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_D m_n73;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_D m_n74;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_D m_n75;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_D m_n76;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_D m_n77;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_D m_n78;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_D m_n79;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_D m_n80;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_D m_n81;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_D m_n82;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_D m_n83;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_D m_n84;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_D m_n85;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_D m_n86;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_D m_n87;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_D m_n88;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_D m_n89;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_D m_n90;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_D m_n91;
		public UI_C_Boss_Hp_FinalText_B_Dengdai_D m_n92;
		public Transition m_Show;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhp9slb24x";

		public static UI_C_Boss_Hp_FinalText_B_Dengdai_1 CreateInstance()
		{
			return (UI_C_Boss_Hp_FinalText_B_Dengdai_1)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_Hp_FinalText_B_Dengdai_1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n71 = (GImage)GetChildAt(0);
			// Each cast requires the child to have been created as
			// UI_C_Boss_Hp_FinalText_B_Dengdai_D. A plain component in that slot throws
			// InvalidCastException.
			m_n44 = (UI_C_Boss_Hp_FinalText_B_Dengdai_D)GetChildAt(1);
			m_n72 = (UI_C_Boss_Hp_FinalText_B_Dengdai_D)GetChildAt(2);
			m_n73 = (UI_C_Boss_Hp_FinalText_B_Dengdai_D)GetChildAt(3);
			m_n74 = (UI_C_Boss_Hp_FinalText_B_Dengdai_D)GetChildAt(4);
			m_n75 = (UI_C_Boss_Hp_FinalText_B_Dengdai_D)GetChildAt(5);
			m_n76 = (UI_C_Boss_Hp_FinalText_B_Dengdai_D)GetChildAt(6);
			m_n77 = (UI_C_Boss_Hp_FinalText_B_Dengdai_D)GetChildAt(7);
			m_n78 = (UI_C_Boss_Hp_FinalText_B_Dengdai_D)GetChildAt(8);
			m_n79 = (UI_C_Boss_Hp_FinalText_B_Dengdai_D)GetChildAt(9);
			m_n80 = (UI_C_Boss_Hp_FinalText_B_Dengdai_D)GetChildAt(10);
			m_n81 = (UI_C_Boss_Hp_FinalText_B_Dengdai_D)GetChildAt(11);
			m_n82 = (UI_C_Boss_Hp_FinalText_B_Dengdai_D)GetChildAt(12);
			m_n83 = (UI_C_Boss_Hp_FinalText_B_Dengdai_D)GetChildAt(13);
			m_n84 = (UI_C_Boss_Hp_FinalText_B_Dengdai_D)GetChildAt(14);
			m_n85 = (UI_C_Boss_Hp_FinalText_B_Dengdai_D)GetChildAt(15);
			m_n86 = (UI_C_Boss_Hp_FinalText_B_Dengdai_D)GetChildAt(16);
			m_n87 = (UI_C_Boss_Hp_FinalText_B_Dengdai_D)GetChildAt(17);
			m_n88 = (UI_C_Boss_Hp_FinalText_B_Dengdai_D)GetChildAt(18);
			m_n89 = (UI_C_Boss_Hp_FinalText_B_Dengdai_D)GetChildAt(19);
			m_n90 = (UI_C_Boss_Hp_FinalText_B_Dengdai_D)GetChildAt(20);
			m_n91 = (UI_C_Boss_Hp_FinalText_B_Dengdai_D)GetChildAt(21);
			// The last nested instance is child 22, which gives 23 children in all counting the
			// image.
			m_n92 = (UI_C_Boss_Hp_FinalText_B_Dengdai_D)GetChildAt(22);
			// This class has only two transitions of its own. The nested instances' transitions
			// are reached through their fields.
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
