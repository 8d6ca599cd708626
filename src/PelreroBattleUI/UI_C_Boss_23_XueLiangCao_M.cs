/*
 * Binds a component made of two images and a list plus two transitions. m_List_Hp is the only part
 * that holds a variable number of items.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_23_XueLiangCao_M : GComponent
	{
		public GImage m_n48;
		public GImage m_n49;
		public GList m_List_Hp;
		public Transition m_Show;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhr58zb2ia";

		public static UI_C_Boss_23_XueLiangCao_M CreateInstance()
		{
			return (UI_C_Boss_23_XueLiangCao_M)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_23_XueLiangCao_M");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n48 = (GImage)GetChildAt(0);
			m_n49 = (GImage)GetChildAt(1);
			// The cast to GList requires child 2 to be a list. Moving it in the package makes this
			// cast throw.
			m_List_Hp = (GList)GetChildAt(2);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
