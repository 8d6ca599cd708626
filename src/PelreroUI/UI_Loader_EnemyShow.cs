/*
 * Enemy picture loader that acts as a button. It binds a touch graph, two images, the loader, and
 * lock, unlock and hover transitions by position.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_Loader_EnemyShow : GButton
	{
		public Controller m_button;
		public GGraph m_Img_Touch;
		public GImage m_n58;
		public GLoader m_Loader_Enemy;
		public GImage m_n59;
		public Transition m_Lock;
		public Transition m_UnLock;
		public Transition m_UTO;
		public Transition m_OTU;
		public const string URL = "ui://jsuuai76k6p15y";

		public static UI_Loader_EnemyShow CreateInstance()
		{
			return (UI_Loader_EnemyShow)UIPackage.CreateObject("PelreroUI", "Loader_EnemyShow");
		}

		public  override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			// The touch graph is child 0 here, and the loader is child 2.
			m_Img_Touch = (GGraph)GetChildAt(0);
			m_n58 = (GImage)GetChildAt(1);
			m_Loader_Enemy = (GLoader)GetChildAt(2);
			m_n59 = (GImage)GetChildAt(3);
			m_Lock = GetTransitionAt(0);
			m_UnLock = GetTransitionAt(1);
			// Transitions 2 and 3 are named m_UTO and m_OTU and are bound like the others.
			m_UTO = GetTransitionAt(2);
			m_OTU = GetTransitionAt(3);
		}
	}
}
