/*
 * Holds the equipment list and decorative images inside the normal look of a fragment card.
 * ConstructFromXML takes one controller, eight children and four transitions by index from the
 * built component, so each cast assumes that exact element sits at that position.
 */
namespace PelreroUI
{
	public class UI_C_EquipFragment_3_Normal_Mod : FairyGUI.GButton
	{
		public FairyGUI.Controller m_button;

		public FairyGUI.GGraph m_Size;

		public FairyGUI.GImage m_n19;

		public FairyGUI.GImage m_n16;

		public FairyGUI.GList m_List_Equip;

		public FairyGUI.GImage m_n17;

		public FairyGUI.GImage m_n18;

		public FairyGUI.GImage m_n20;

		public FairyGUI.GImage m_n21;

		public FairyGUI.Transition m_UpToOver;

		public FairyGUI.Transition m_OverToUp;

		public FairyGUI.Transition m_C;

		public FairyGUI.Transition m_D;

		public const string URL = "ui://jsuuai7610nmzb2ro";

		public static UI_C_EquipFragment_3_Normal_Mod CreateInstance()
		{
			return (UI_C_EquipFragment_3_Normal_Mod)FairyGUI.UIPackage.CreateObject("PelreroUI", "C_EquipFragment_3_Normal_Mod");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_Size = (FairyGUI.GGraph)GetChildAt(0);
			m_n19 = (FairyGUI.GImage)GetChildAt(1);
			m_n16 = (FairyGUI.GImage)GetChildAt(2);
			// UI_C_EquipFragment_3.SetFragment empties this list into the pool and refills it with
			// one UI_Btn_EquipFragment_Item per setting.
			m_List_Equip = (FairyGUI.GList)GetChildAt(3);
			m_n17 = (FairyGUI.GImage)GetChildAt(4);
			m_n18 = (FairyGUI.GImage)GetChildAt(5);
			m_n20 = (FairyGUI.GImage)GetChildAt(6);
			m_n21 = (FairyGUI.GImage)GetChildAt(7);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_C = GetTransitionAt(2);
			m_D = GetTransitionAt(3);
		}
	}
}
