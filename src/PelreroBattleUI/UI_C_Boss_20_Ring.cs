/*
 * Types the ring component, which has twelve images and two nested left and right ring parts, plus
 * its Show and Idle transitions. All of these are read by child index. Callers get an instance
 * from CreateInstance and then use the cached fields.
 */
namespace PelreroBattleUI
{
	public class UI_C_Boss_20_Ring: FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n17;
		public UI_C_Boss_20_Ring_L00 m_n31;
		public FairyGUI.GImage m_n20;
		public FairyGUI.GImage m_n21;
		public FairyGUI.GImage m_n22;
		public FairyGUI.GImage m_n23;
		public FairyGUI.GImage m_n24;
		public FairyGUI.GImage m_n26;
		public FairyGUI.GImage m_n27;
		public FairyGUI.GImage m_n28;
		public FairyGUI.GImage m_n29;
		public FairyGUI.GImage m_n30;
		public UI_C_Boss_20_Ring_R00 m_n44;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public new const string URL = "ui://rkteh6xhq319bv";

		public static UI_C_Boss_20_Ring CreateInstance()
		{
			// The explicit cast throws if the package creates some other type for this resource
			// name.
			return (UI_C_Boss_20_Ring)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_20_Ring");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n17 = (FairyGUI.GImage)GetChildAt(0);
			// Indices 1 and 12 hold nested components, and each is cast to its own class rather
			// than to an image.
			m_n31 = (UI_C_Boss_20_Ring_L00)GetChildAt(1);
			m_n20 = (FairyGUI.GImage)GetChildAt(2);
			m_n21 = (FairyGUI.GImage)GetChildAt(3);
			m_n22 = (FairyGUI.GImage)GetChildAt(4);
			m_n23 = (FairyGUI.GImage)GetChildAt(5);
			m_n24 = (FairyGUI.GImage)GetChildAt(6);
			m_n26 = (FairyGUI.GImage)GetChildAt(7);
			m_n27 = (FairyGUI.GImage)GetChildAt(8);
			m_n28 = (FairyGUI.GImage)GetChildAt(9);
			m_n29 = (FairyGUI.GImage)GetChildAt(10);
			m_n30 = (FairyGUI.GImage)GetChildAt(11);
			m_n44 = (UI_C_Boss_20_Ring_R00)GetChildAt(12);
			// Transition 0 is Show and transition 1 is Idle, so swapping them in the package swaps
			// what these fields play.
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
