/*
 * Wraps the right Elite 08 panel: a nested UI_C_Elite_08_R_01 child, an image, a description text
 * field and five transitions, fetched by index after the base class parses its XML.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_08_R_00 : FairyGUI.GComponent
	{
		public UI_C_Elite_08_R_01 m_n21;
		public FairyGUI.GImage m_n22;
		public FairyGUI.GTextField m_Text_Des;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public FairyGUI.Transition m_1F;
		public FairyGUI.Transition m_2F;
		public FairyGUI.Transition m_3F;
		public const string URL = "ui://rkteh6xhphifb2aw";

		public static UI_C_Elite_08_R_00 CreateInstance()
		{
			return (UI_C_Elite_08_R_00)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_08_R_00");
		}
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n21 = (UI_C_Elite_08_R_01)base.GetChildAt(0);
			m_n22 = (FairyGUI.GImage)base.GetChildAt(1);
			// The cast throws unless child 2 is a text field; until ConstructFromXML runs,
			// m_Text_Des stays null.
			m_Text_Des = (FairyGUI.GTextField)base.GetChildAt(2);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
			m_1F = GetTransitionAt(2);
			m_2F = GetTransitionAt(3);
			m_3F = GetTransitionAt(4);
		}
	}
}
