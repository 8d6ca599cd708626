/*
 * Binds a component with one image, one text field and two transitions. The text field at index 1
 * is the part whose content can be changed at run time.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_24_T_XueLiangBaiFenBi : GComponent
	{
		public GImage m_n149;
		public GTextField m_n152;
		public Transition m_Show;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhr58zb2i7";

		public static UI_C_Boss_24_T_XueLiangBaiFenBi CreateInstance()
		{
			return (UI_C_Boss_24_T_XueLiangBaiFenBi)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_24_T_XueLiangBaiFenBi");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n149 = (GImage)GetChildAt(0);
			// Index 1 must remain a text field. Swapping it with the image at index 0 breaks both
			// casts.
			m_n152 = (GTextField)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
