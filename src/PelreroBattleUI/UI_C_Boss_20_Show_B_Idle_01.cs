/*
 * Types the inner idle layer: seventeen images read from child indices 0 to 16 and one Idle
 * transition. Its field names and child layout match B_Show one for one, but B_Show exposes a Show
 * transition instead of Idle.
 */
namespace PelreroBattleUI
{
	public class UI_C_Boss_20_Show_B_Idle_01: FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n14;
		public FairyGUI.GImage m_n32;
		public FairyGUI.GImage m_n33;
		public FairyGUI.GImage m_n34;
		public FairyGUI.GImage m_n35;
		public FairyGUI.GImage m_n18;
		public FairyGUI.GImage m_n20;
		public FairyGUI.GImage m_n21;
		public FairyGUI.GImage m_n22;
		public FairyGUI.GImage m_n23;
		public FairyGUI.GImage m_n25;
		public FairyGUI.GImage m_n26;
		public FairyGUI.GImage m_n27;
		public FairyGUI.GImage m_n28;
		public FairyGUI.GImage m_n29;
		public FairyGUI.GImage m_n30;
		public FairyGUI.GImage m_n31;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhv0t6b1zc";

		public static UI_C_Boss_20_Show_B_Idle_01 CreateInstance()
		{
			return (UI_C_Boss_20_Show_B_Idle_01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_20_Show_B_Idle_01");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Indices 0 to 4 go to n14 and n32 to n35, index 5 goes to n18, then come n20 to n23
			// and n25 to n31. The number in a name does not give its index.
			m_n14 = (FairyGUI.GImage)GetChildAt(0);
			m_n32 = (FairyGUI.GImage)GetChildAt(1);
			m_n33 = (FairyGUI.GImage)GetChildAt(2);
			m_n34 = (FairyGUI.GImage)GetChildAt(3);
			m_n35 = (FairyGUI.GImage)GetChildAt(4);
			m_n18 = (FairyGUI.GImage)GetChildAt(5);
			m_n20 = (FairyGUI.GImage)GetChildAt(6);
			m_n21 = (FairyGUI.GImage)GetChildAt(7);
			m_n22 = (FairyGUI.GImage)GetChildAt(8);
			m_n23 = (FairyGUI.GImage)GetChildAt(9);
			m_n25 = (FairyGUI.GImage)GetChildAt(10);
			m_n26 = (FairyGUI.GImage)GetChildAt(11);
			m_n27 = (FairyGUI.GImage)GetChildAt(12);
			m_n28 = (FairyGUI.GImage)GetChildAt(13);
			m_n29 = (FairyGUI.GImage)GetChildAt(14);
			m_n30 = (FairyGUI.GImage)GetChildAt(15);
			m_n31 = (FairyGUI.GImage)GetChildAt(16);
			// Only one transition is read, the one at index 0.
			m_Idle = GetTransitionAt(0);
		}
	}
}
