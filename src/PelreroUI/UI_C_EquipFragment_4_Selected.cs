/*
 * Binds the selected look of a four-slot fragment card, which carries its own equipment list, many
 * images, a text field and nine transitions. ConstructFromXML reads two controllers, fifteen
 * children and the transitions by index once the base has built the component. Its list receives
 * the same settings as the normal look's list, so switching looks shows the same entries.
 */
namespace PelreroUI
{
	public class UI_C_EquipFragment_4_Selected : FairyGUI.GButton
	{
		public FairyGUI.Controller m_Type;

		public FairyGUI.Controller m_button;

		public FairyGUI.GGraph m_Size;

		public FairyGUI.GImage m_n21;

		public FairyGUI.GImage m_n22;

		public FairyGUI.GImage m_n18;

		public FairyGUI.GImage m_n16;

		public FairyGUI.GList m_List_Equip;

		public FairyGUI.GImage m_n24;

		public FairyGUI.GImage m_n25;

		public FairyGUI.GImage m_n26;

		public FairyGUI.GImage m_n17;

		public FairyGUI.GImage m_n19;

		public FairyGUI.GImage m_n20;

		public FairyGUI.GImage m_n23;

		public FairyGUI.GImage m_n11;

		public FairyGUI.GTextField m_n12;

		public FairyGUI.Transition m_UpToOver;

		public FairyGUI.Transition m_OverToUp;

		public FairyGUI.Transition m_OverToDown;

		public FairyGUI.Transition m_DownToOver;

		public FairyGUI.Transition m_DownToUp;

		public FairyGUI.Transition m_Select;

		public FairyGUI.Transition m_Deselect;

		public FairyGUI.Transition m_C;

		public FairyGUI.Transition m_D;

		public const string URL = "ui://jsuuai7610nmzb2ru";

		public static UI_C_EquipFragment_4_Selected CreateInstance()
		{
			return (UI_C_EquipFragment_4_Selected)FairyGUI.UIPackage.CreateObject("PelreroUI", "C_EquipFragment_4_Selected");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_Type = GetControllerAt(0);
			m_button = GetControllerAt(1);
			m_Size = (FairyGUI.GGraph)GetChildAt(0);
			m_n21 = (FairyGUI.GImage)GetChildAt(1);
			m_n22 = (FairyGUI.GImage)GetChildAt(2);
			m_n18 = (FairyGUI.GImage)GetChildAt(3);
			m_n16 = (FairyGUI.GImage)GetChildAt(4);
			// The list is at index 5 and is filled by UI_C_EquipFragment_4.SetFragment in step
			// with the normal list.
			m_List_Equip = (FairyGUI.GList)GetChildAt(5);
			m_n24 = (FairyGUI.GImage)GetChildAt(6);
			m_n25 = (FairyGUI.GImage)GetChildAt(7);
			m_n26 = (FairyGUI.GImage)GetChildAt(8);
			m_n17 = (FairyGUI.GImage)GetChildAt(9);
			m_n19 = (FairyGUI.GImage)GetChildAt(10);
			m_n20 = (FairyGUI.GImage)GetChildAt(11);
			m_n23 = (FairyGUI.GImage)GetChildAt(12);
			m_n11 = (FairyGUI.GImage)GetChildAt(13);
			// The last child, index 14, is the only text element in this look.
			m_n12 = (FairyGUI.GTextField)GetChildAt(14);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
			// The select and deselect transitions follow the five button-state transitions at 0 to
			// 4, and the C and D transitions come last at 7 and 8.
			m_Select = GetTransitionAt(5);
			m_Deselect = GetTransitionAt(6);
			m_C = GetTransitionAt(7);
			m_D = GetTransitionAt(8);
		}
	}
}
