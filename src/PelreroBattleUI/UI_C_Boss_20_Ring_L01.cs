/*
 * Types the inner left ring: six images read from child indices 0 to 5 and a single Idle
 * transition, set once the base XML construction has run.
 */
namespace PelreroBattleUI
{
	public class UI_C_Boss_20_Ring_L01: FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n31;
		public FairyGUI.GImage m_n33;
		public FairyGUI.GImage m_n34;
		public FairyGUI.GImage m_n35;
		public FairyGUI.GImage m_n36;
		public FairyGUI.GImage m_n37;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhv0t6b1z2";

		public static UI_C_Boss_20_Ring_L01 CreateInstance()
		{
			return (UI_C_Boss_20_Ring_L01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_20_Ring_L01");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The field names skip n32, so the index, not the number in the name, decides which
			// child each field gets.
			m_n31 = (FairyGUI.GImage)GetChildAt(0);
			m_n33 = (FairyGUI.GImage)GetChildAt(1);
			m_n34 = (FairyGUI.GImage)GetChildAt(2);
			m_n35 = (FairyGUI.GImage)GetChildAt(3);
			m_n36 = (FairyGUI.GImage)GetChildAt(4);
			m_n37 = (FairyGUI.GImage)GetChildAt(5);
			m_Idle = GetTransitionAt(0);
		}
	}
}
