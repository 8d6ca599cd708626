/*
 * Binds a component with one image, one text field and Show and Idle transitions. It follows the
 * same two-child layout as UI_C_Boss_24_T_XueLiangBaiFenBi.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_24_T_XueLiangShuZi : GComponent
	{
		public GImage m_n150;
		public GTextField m_n151;
		public Transition m_Show;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhr58zb2i6";

		public static UI_C_Boss_24_T_XueLiangShuZi CreateInstance()
		{
			return (UI_C_Boss_24_T_XueLiangShuZi)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_24_T_XueLiangShuZi");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n150 = (GImage)GetChildAt(0);
			// Child 1 must stay a GTextField, or the cast throws when the component is built.
			m_n151 = (GTextField)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
