/*
 * Binds one image and one idle transition, each at index 0 of its list.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace PelreroBattleUI
{
	public class UI_Component9 : GComponent
	{
		public GImage m_n9;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhdfhtb1yy";

		public static UI_Component9 CreateInstance()
		{
			return (UI_Component9)UIPackage.CreateObject("PelreroBattleUI", "Component9");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_n9 = (GImage)GetChildAt(0);
			m_Idle = GetTransitionAt(0);
		}
	}
}
