/*
 * Wraps C_Elite_11_Show_Hand_01, the third child of Hand2, and caches its single Hand_01_01 child
 * and its Show and Idle transitions.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_11_Show_Hand_01 : FairyGUI.GComponent
	{
		public UI_C_Elite_11_Show_Hand_01_01 m_MZ_01_02;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhpgr5b2j4";

		public static UI_C_Elite_11_Show_Hand_01 CreateInstance()
		{
			return (UI_C_Elite_11_Show_Hand_01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_11_Show_Hand_01");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// This field has the same name as an image field inside Hand_01_01, m_MZ_01_02, but
			// here it holds the whole nested component.
			m_MZ_01_02 = (UI_C_Elite_11_Show_Hand_01_01)GetChildAt(0);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
