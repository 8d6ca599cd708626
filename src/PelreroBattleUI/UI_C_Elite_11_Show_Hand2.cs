/*
 * Wraps C_Elite_11_Show_Hand2, which Hand1 holds as its second child. Its six children mix images
 * with the Hand_00, Hand_01, Hand_02 and Hand_03 wrapper types, and each is fetched by position
 * after the base class builds the tree.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_11_Show_Hand2 : FairyGUI.GComponent
	{
		public UI_C_Elite_11_Show_Hand_00 m_n5;
		public FairyGUI.GImage m_n16;
		public UI_C_Elite_11_Show_Hand_01 m_n9;
		public UI_C_Elite_11_Show_Hand_02 m_n12;
		public UI_C_Elite_11_Show_Hand_03 m_n15;
		public FairyGUI.GImage m_n17;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhpgr5b2j7";

		public static UI_C_Elite_11_Show_Hand2 CreateInstance()
		{
			return (UI_C_Elite_11_Show_Hand2)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_11_Show_Hand2");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Each index must match the child order in the package; if two children are swapped in
			// the editor, these casts throw InvalidCastException.
			m_n5 = (UI_C_Elite_11_Show_Hand_00)GetChildAt(0);
			m_n16 = (FairyGUI.GImage)GetChildAt(1);
			m_n9 = (UI_C_Elite_11_Show_Hand_01)GetChildAt(2);
			m_n12 = (UI_C_Elite_11_Show_Hand_02)GetChildAt(3);
			m_n15 = (UI_C_Elite_11_Show_Hand_03)GetChildAt(4);
			m_n17 = (FairyGUI.GImage)GetChildAt(5);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
