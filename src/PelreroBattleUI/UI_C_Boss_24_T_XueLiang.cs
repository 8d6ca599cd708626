/*
 * Binds a container holding two nested custom components, each with its own text, plus Show and
 * Idle transitions. The nested children bind their own fields during their own construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_24_T_XueLiang : GComponent
	{
		public UI_C_Boss_24_T_XueLiangBaiFenBi m_n149;
		public UI_C_Boss_24_T_XueLiangShuZi m_n150;
		public Transition m_Show;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhr58zb2i8";

		public static UI_C_Boss_24_T_XueLiang CreateInstance()
		{
			return (UI_C_Boss_24_T_XueLiang)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_24_T_XueLiang");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// These casts succeed only if children 0 and 1 were created as these two classes.
			// Otherwise InvalidCastException is thrown here.
			m_n149 = (UI_C_Boss_24_T_XueLiangBaiFenBi)GetChildAt(0);
			m_n150 = (UI_C_Boss_24_T_XueLiangShuZi)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
