/*
 * Binds a small hover button made of one graph, with a button controller and five up, over and
 * down transitions bound by index. Key_Lock uses it as its m_Img_Over child.
 */
namespace PelreroUI
{
	public class UI_C_Config_Shortcut_Keyboard_Keyz_Over : FairyGUI.GButton
	{
		public FairyGUI.Controller m_button;
		public FairyGUI.GGraph m_Img_Over;
		public FairyGUI.Transition m_UpToOver;
		public FairyGUI.Transition m_OverToUp;
		public FairyGUI.Transition m_OverToDown;
		public FairyGUI.Transition m_DownToOver;
		public FairyGUI.Transition m_DownToUp;
		public const string URL = "ui://jsuuai76ppqbb2oz";

		public static UI_C_Config_Shortcut_Keyboard_Keyz_Over CreateInstance()
		{
			return (UI_C_Config_Shortcut_Keyboard_Keyz_Over)FairyGUI.UIPackage.CreateObject("PelreroUI", "C_Config_Shortcut_Keyboard_Keyz_Over");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The child and transition order must match the package, since all are read by
			// position.
			m_button = GetControllerAt(0);
			m_Img_Over = (FairyGUI.GGraph)GetChildAt(0);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
		}
	}
}
