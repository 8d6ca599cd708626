/*
 * Binds the largest component in this group: eight pillar wrappers, one door wrapper, fourteen
 * images and four transitions. CreateInstance builds it from the package. FairyGUI then calls
 * ConstructFromXML, which runs base construction first and then binds all twenty-three children
 * and four transitions by position. Several child types define transitions with the same names as
 * this component's, but each field here refers only to this component's own transition object.
 */
namespace PelreroBattleUI
{
	public partial class UI_C_Boss_23_Show_QianJing : FairyGUI.GComponent
	{
		/// <summary>
		/// All eight pillar fields share the same type. They are told apart only by their index in
		/// the child list.
		/// </summary>
		public UI_C_BossHp_Boss_23_Pillar m_n56;
		public UI_C_BossHp_Boss_23_Pillar m_n58;
		public UI_C_BossHp_Boss_23_Pillar m_n59;
		public UI_C_BossHp_Boss_23_Pillar m_n60;
		public UI_C_BossHp_Boss_23_Pillar m_n61;
		public UI_C_BossHp_Boss_23_Pillar m_n62;
		public UI_C_BossHp_Boss_23_Pillar m_n63;
		public UI_C_BossHp_Boss_23_Pillar m_n64;
		public UI_C_Boss_23_Show_QianJing_Door m_n65;
		public FairyGUI.GImage m_n12;
		public FairyGUI.GImage m_n13;
		public FairyGUI.GImage m_n14;
		public FairyGUI.GImage m_n15;
		public FairyGUI.GImage m_n16;
		public FairyGUI.GImage m_n17;
		public FairyGUI.GImage m_n18;
		public FairyGUI.GImage m_n19;
		public FairyGUI.GImage m_n50;
		public FairyGUI.GImage m_n51;
		public FairyGUI.GImage m_n52;
		public FairyGUI.GImage m_n53;
		public FairyGUI.GImage m_n54;
		public FairyGUI.GImage m_n55;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public FairyGUI.Transition m_UpToOver;
		public FairyGUI.Transition m_OverToUp;
		public const string URL = "ui://rkteh6xhr58zb2ic";

		public static UI_C_Boss_23_Show_QianJing CreateInstance()
		{
			return (UI_C_Boss_23_Show_QianJing)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_23_Show_QianJing");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The eight pillars take indices 0 to 7 and the door takes index 8. The fourteen
			// images follow at indices 9 to 22. The component therefore needs at least 23
			// children, since GetChildAt(22) is the highest index read.
			m_n56 = (UI_C_BossHp_Boss_23_Pillar)GetChildAt(0);
			m_n58 = (UI_C_BossHp_Boss_23_Pillar)GetChildAt(1);
			m_n59 = (UI_C_BossHp_Boss_23_Pillar)GetChildAt(2);
			m_n60 = (UI_C_BossHp_Boss_23_Pillar)GetChildAt(3);
			m_n61 = (UI_C_BossHp_Boss_23_Pillar)GetChildAt(4);
			m_n62 = (UI_C_BossHp_Boss_23_Pillar)GetChildAt(5);
			m_n63 = (UI_C_BossHp_Boss_23_Pillar)GetChildAt(6);
			m_n64 = (UI_C_BossHp_Boss_23_Pillar)GetChildAt(7);
			m_n65 = (UI_C_Boss_23_Show_QianJing_Door)GetChildAt(8);
			// Image fields m_n12 to m_n19 fill indices 9 to 16, and m_n50 to m_n55 fill indices 17
			// to 22. The jump in field numbers does not skip any index.
			m_n12 = (FairyGUI.GImage)GetChildAt(9);
			m_n13 = (FairyGUI.GImage)GetChildAt(10);
			m_n14 = (FairyGUI.GImage)GetChildAt(11);
			m_n15 = (FairyGUI.GImage)GetChildAt(12);
			m_n16 = (FairyGUI.GImage)GetChildAt(13);
			m_n17 = (FairyGUI.GImage)GetChildAt(14);
			m_n18 = (FairyGUI.GImage)GetChildAt(15);
			m_n19 = (FairyGUI.GImage)GetChildAt(16);
			m_n50 = (FairyGUI.GImage)GetChildAt(17);
			m_n51 = (FairyGUI.GImage)GetChildAt(18);
			m_n52 = (FairyGUI.GImage)GetChildAt(19);
			m_n53 = (FairyGUI.GImage)GetChildAt(20);
			m_n54 = (FairyGUI.GImage)GetChildAt(21);
			m_n55 = (FairyGUI.GImage)GetChildAt(22);
			// The four transitions are read in a fixed order: show, idle, up-to-over, over-to-up.
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
			// Playing this component's up-to-over transition is separate from the door's
			// transition of the same name, which is bound inside the door wrapper.
			m_UpToOver = GetTransitionAt(2);
			m_OverToUp = GetTransitionAt(3);
		}
	}
}
