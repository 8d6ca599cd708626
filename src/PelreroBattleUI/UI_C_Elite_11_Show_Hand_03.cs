/*
 * Wraps C_Elite_11_Show_Hand_03, the fifth child of Hand2, and caches its Hand_03_01 child and its
 * Show and Idle transitions by position.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_11_Show_Hand_03 : FairyGUI.GComponent
	{
		public UI_C_Elite_11_Show_Hand_03_01 m_n15;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhpgr5b2j6";

		public static UI_C_Elite_11_Show_Hand_03 CreateInstance()
		{
			return (UI_C_Elite_11_Show_Hand_03)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_11_Show_Hand_03");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// GetChildAt fails on an index outside the child list, so the package component must
			// keep at least this one child.
			m_n15 = (UI_C_Elite_11_Show_Hand_03_01)GetChildAt(0);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
