/*
 * Binds a component with four child wrappers and two transitions. Two children share the L wrapper
 * type, one is a D wrapper and one is an M wrapper, stored as the health-bar field.
 */
namespace PelreroBattleUI
{
	public partial class UI_C_Boss_23_XueLiangCao : FairyGUI.GComponent
	{
		public UI_C_Boss_23_XueLiangCao_L m_n165;
		public UI_C_Boss_23_XueLiangCao_L m_n166;
		public UI_C_Boss_23_XueLiangCao_D m_n163;
		public UI_C_Boss_23_XueLiangCao_M m_C_HpBar;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhr58zb2id";

		public static UI_C_Boss_23_XueLiangCao CreateInstance()
		{
			return (UI_C_Boss_23_XueLiangCao)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_23_XueLiangCao");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The two L children at indices 0 and 1 are separate instances. Each has its own
			// state.
			m_n165 = (UI_C_Boss_23_XueLiangCao_L)GetChildAt(0);
			m_n166 = (UI_C_Boss_23_XueLiangCao_L)GetChildAt(1);
			m_n163 = (UI_C_Boss_23_XueLiangCao_D)GetChildAt(2);
			// The health-bar field is the last child, at index 3. A component with fewer than four
			// children makes GetChildAt throw here.
			m_C_HpBar = (UI_C_Boss_23_XueLiangCao_M)GetChildAt(3);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
