/*
 * Binds a selected-fragment card from the package. It has one controller, a size graph, an image
 * and an inner UI_C_EquipFragment_Selected_Item, and its nine transitions include show, hide and
 * one per fragment number. ConstructFromXML fills every field by position after the base builds
 * the component.
 */
namespace PelreroUI
{
	public class UI_C_EquipFragment_Selected : FairyGUI.GButton
	{
		public FairyGUI.Controller m_State;

		public FairyGUI.GGraph m_Size;

		public FairyGUI.GImage m_n21;

		public UI_C_EquipFragment_Selected_Item m_C_Normal;

		public FairyGUI.Transition m_Show_Click;

		public FairyGUI.Transition m_Show_Drag;

		public FairyGUI.Transition m_Hide;

		public FairyGUI.Transition m_Fragment_1;

		public FairyGUI.Transition m_Fragment_2;

		public FairyGUI.Transition m_Fragment_3;

		public FairyGUI.Transition m_Fragment_4;

		public FairyGUI.Transition m_C;

		public FairyGUI.Transition m_D;

		public const string URL = "ui://jsuuai7610nmzb2s1";

		public static UI_C_EquipFragment_Selected CreateInstance()
		{
			return (UI_C_EquipFragment_Selected)FairyGUI.UIPackage.CreateObject("PelreroUI", "C_EquipFragment_Selected");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_State = GetControllerAt(0);
			m_Size = (FairyGUI.GGraph)GetChildAt(0);
			m_n21 = (FairyGUI.GImage)GetChildAt(1);
			// The inner card is typed as UI_C_EquipFragment_Selected_Item, so the cast fails if
			// the third child in the package is any other type.
			m_C_Normal = (UI_C_EquipFragment_Selected_Item)GetChildAt(2);
			m_Show_Click = GetTransitionAt(0);
			m_Show_Drag = GetTransitionAt(1);
			m_Hide = GetTransitionAt(2);
			// The four fragment transitions take consecutive indices 3 to 6, numbered 1 to 4 in
			// the same order.
			m_Fragment_1 = GetTransitionAt(3);
			m_Fragment_2 = GetTransitionAt(4);
			m_Fragment_3 = GetTransitionAt(5);
			m_Fragment_4 = GetTransitionAt(6);
			m_C = GetTransitionAt(7);
			m_D = GetTransitionAt(8);
		}
	}
}
