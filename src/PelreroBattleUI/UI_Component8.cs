/*
 * Binds three images and a single idle transition by index; with one transition, index 0 is the
 * only one read.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace PelreroBattleUI
{
	public class UI_Component8 : GComponent
	{
		public GImage m_n51;
		public GImage m_n52;
		public GImage m_n53;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhdfhtb1yx";

		public static UI_Component8 CreateInstance()
		{
			return (UI_Component8)UIPackage.CreateObject("PelreroBattleUI", "Component8");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_n51 = (GImage)GetChildAt(0);
			m_n52 = (GImage)GetChildAt(1);
			m_n53 = (GImage)GetChildAt(2);
			m_Idle = GetTransitionAt(0);
		}
	}
}
