/*
 * Outer node of a nested tree. It binds a backing image and a UI_C_Elite_09_Show_0X child, which
 * holds the body and hand parts, along with this level's own m_Show and m_Idle transitions.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_09_Show : GComponent
	{
		public GImage m_Show_BJG;
		public UI_C_Elite_09_Show_0X m_Show_Body_L;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhnxrvl8";

		public static UI_C_Elite_09_Show CreateInstance()
		{
			return (UI_C_Elite_09_Show)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_09_Show");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Show_BJG = (GImage)GetChildAt(0);
			// If child 1 is not created as UI_C_Elite_09_Show_0X, this cast throws
			// InvalidCastException.
			m_Show_Body_L = (UI_C_Elite_09_Show_0X)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
