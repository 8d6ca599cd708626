/*
 * Wraps a FairyGUI component with seven children (two images, the up and down parts, and three
 * level lights) plus five transitions. All of them are fetched by position once the base class has
 * built the tree.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_08_L01 : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n19;
		public FairyGUI.GImage m_n22;
		public UI_C_Elite_08_L_Down_02 m_n17;
		public UI_C_Elite_08_L_Up_00 m_n15;
		public UI_C_BossHp_Elite_08_Level_1F m_Light_1F;
		public UI_C_BossHp_Elite_08_Level_2F m_Light_2F;
		public UI_C_BossHp_Elite_08_Level_3F m_Light_3F;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public FairyGUI.Transition m_1F;
		public FairyGUI.Transition m_2F;
		public FairyGUI.Transition m_3F;
		public const string URL = "ui://rkteh6xhphifb2ar";

		public static UI_C_Elite_08_L01 CreateInstance()
		{
			return (UI_C_Elite_08_L01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_08_L01");
		}
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			// Must run first: the children and transitions that the lines below read by index
			// exist only after the base class parses the XML.
			base.ConstructFromXML(xml);

			m_n19 = (FairyGUI.GImage)base.GetChildAt(0);
			m_n22 = (FairyGUI.GImage)base.GetChildAt(1);
			m_n17 = (UI_C_Elite_08_L_Down_02)base.GetChildAt(2);
			m_n15 = (UI_C_Elite_08_L_Up_00)base.GetChildAt(3);
			// Indices 4 to 6 hold the 1F, 2F and 3F lights; reordering children in the package
			// shifts these bindings.
			m_Light_1F = (UI_C_BossHp_Elite_08_Level_1F)base.GetChildAt(4);
			m_Light_2F = (UI_C_BossHp_Elite_08_Level_2F)base.GetChildAt(5);
			m_Light_3F = (UI_C_BossHp_Elite_08_Level_3F)base.GetChildAt(6);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
			m_1F = GetTransitionAt(2);
			m_2F = GetTransitionAt(3);
			m_3F = GetTransitionAt(4);
		}
	}
}
