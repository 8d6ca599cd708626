/*
 * Binds the normal look of a four-slot fragment card, including the Mod child that carries its
 * equipment list. After the base constructs the component, ConstructFromXML takes two controllers,
 * three children and seven transitions by position, so that order has to match the package.
 */
namespace PelreroUI
{
	public class UI_C_EquipFragment_4_Normal : FairyGUI.GButton
	{
		public FairyGUI.Controller m_Type;

		public FairyGUI.Controller m_button;

		public FairyGUI.GImage m_n19;

		public FairyGUI.GGraph m_Img_Touch;

		public UI_C_EquipFragment_4_Normal_Mod m_C_Mod;

		public FairyGUI.Transition m_UpToOver;

		public FairyGUI.Transition m_OverToUp;

		public FairyGUI.Transition m_OverToDown;

		public FairyGUI.Transition m_DownToOver;

		public FairyGUI.Transition m_DownToUp;

		public FairyGUI.Transition m_C;

		public FairyGUI.Transition m_D;

		public const string URL = "ui://jsuuai7610nmzb2rt";

		public static UI_C_EquipFragment_4_Normal CreateInstance()
		{
			return (UI_C_EquipFragment_4_Normal)FairyGUI.UIPackage.CreateObject("PelreroUI", "C_EquipFragment_4_Normal");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_Type = GetControllerAt(0);
			m_button = GetControllerAt(1);
			m_n19 = (FairyGUI.GImage)GetChildAt(0);
			m_Img_Touch = (FairyGUI.GGraph)GetChildAt(1);
			// The owning fragment view reaches this child's list through m_C_Normal.m_C_Mod when
			// it fills entries.
			m_C_Mod = (UI_C_EquipFragment_4_Normal_Mod)GetChildAt(2);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
			m_C = GetTransitionAt(5);
			m_D = GetTransitionAt(6);
		}
	}
}
