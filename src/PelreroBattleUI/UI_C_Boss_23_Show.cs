/*
 * Binds a component with one image, two instances of the same side-piece wrapper, a health-related
 * child, a detail child and four transitions. The four transitions cover showing, idling, and
 * moving between the up and over states in both directions.
 */
namespace PelreroBattleUI
{
	public partial class UI_C_Boss_23_Show : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n11;
		/// <summary>
		/// m_n165 and m_n166 share a type but are distinct children at indices 1 and 2. Each has
		/// its own transitions.
		/// </summary>
		public UI_C_Boss_23_Show_QianJing_R m_n165;
		public UI_C_Boss_23_Show_QianJing_R m_n166;
		public UI_C_BossHp_Boss_23_Show_00 m_n2;
		public UI_C_Boss_23_Show_QianJing m_C_Boss_Des;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public FairyGUI.Transition m_UpToOver;
		public FairyGUI.Transition m_OverToUp;
		public const string URL = "ui://rkteh6xhnil1b2if";

		public static UI_C_Boss_23_Show CreateInstance()
		{
			return (UI_C_Boss_23_Show)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_23_Show");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n11 = (FairyGUI.GImage)GetChildAt(0);
			m_n165 = (UI_C_Boss_23_Show_QianJing_R)GetChildAt(1);
			m_n166 = (UI_C_Boss_23_Show_QianJing_R)GetChildAt(2);
			m_n2 = (UI_C_BossHp_Boss_23_Show_00)GetChildAt(3);
			// The detail field is typed as the QianJing wrapper. That wrapper has its own
			// transitions with the same names as this component's.
			m_C_Boss_Des = (UI_C_Boss_23_Show_QianJing)GetChildAt(4);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
			// The two state-change transitions sit at indices 2 and 3. This component therefore
			// needs at least four transitions.
			m_UpToOver = GetTransitionAt(2);
			m_OverToUp = GetTransitionAt(3);
		}
	}
}
