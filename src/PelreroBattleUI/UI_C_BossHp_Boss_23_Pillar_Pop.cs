/*
 * Binds the pop-up part of the Boss 23 pillar, exposing eighteen images (m_n58 through m_n75) and
 * a single m_Idle_Item transition once ConstructFromXML runs.
 */
namespace PelreroBattleUI
{
	public class UI_C_BossHp_Boss_23_Pillar_Pop : FairyGUI.GComponent
	{
		/// <summary>
		/// Field suffixes run in step with child index: m_n58 is child 0 and m_n75 is child 17, so
		/// each field's index is its suffix minus 58.
		/// </summary>
		public FairyGUI.GImage m_n58;
		public FairyGUI.GImage m_n59;
		public FairyGUI.GImage m_n60;
		public FairyGUI.GImage m_n61;
		public FairyGUI.GImage m_n62;
		public FairyGUI.GImage m_n63;
		public FairyGUI.GImage m_n64;
		public FairyGUI.GImage m_n65;
		public FairyGUI.GImage m_n66;
		public FairyGUI.GImage m_n67;
		public FairyGUI.GImage m_n68;
		public FairyGUI.GImage m_n69;
		public FairyGUI.GImage m_n70;
		public FairyGUI.GImage m_n71;
		public FairyGUI.GImage m_n72;
		public FairyGUI.GImage m_n73;
		public FairyGUI.GImage m_n74;
		public FairyGUI.GImage m_n75;
		public FairyGUI.Transition m_Idle_Item;
		public const string URL = "ui://rkteh6xhctom1ac";

		public static UI_C_BossHp_Boss_23_Pillar_Pop CreateInstance()
		{
			// The object the package builds for C_BossHp_Boss_23_Pillar_Pop is cast to this class,
			// and the cast throws if it is of another type.
			return (UI_C_BossHp_Boss_23_Pillar_Pop)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_23_Pillar_Pop");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			// Base construction must come first so the 18 children exist. Adding, removing or
			// reordering a child in the package shifts every later index below.
			base.ConstructFromXML(xml);

			this.m_n58 = (FairyGUI.GImage)this.GetChildAt(0);
			this.m_n59 = (FairyGUI.GImage)this.GetChildAt(1);
			this.m_n60 = (FairyGUI.GImage)this.GetChildAt(2);
			this.m_n61 = (FairyGUI.GImage)this.GetChildAt(3);
			this.m_n62 = (FairyGUI.GImage)this.GetChildAt(4);
			this.m_n63 = (FairyGUI.GImage)this.GetChildAt(5);
			this.m_n64 = (FairyGUI.GImage)this.GetChildAt(6);
			this.m_n65 = (FairyGUI.GImage)this.GetChildAt(7);
			this.m_n66 = (FairyGUI.GImage)this.GetChildAt(8);
			this.m_n67 = (FairyGUI.GImage)this.GetChildAt(9);
			this.m_n68 = (FairyGUI.GImage)this.GetChildAt(10);
			this.m_n69 = (FairyGUI.GImage)this.GetChildAt(11);
			this.m_n70 = (FairyGUI.GImage)this.GetChildAt(12);
			this.m_n71 = (FairyGUI.GImage)this.GetChildAt(13);
			this.m_n72 = (FairyGUI.GImage)this.GetChildAt(14);
			this.m_n73 = (FairyGUI.GImage)this.GetChildAt(15);
			this.m_n74 = (FairyGUI.GImage)this.GetChildAt(16);
			this.m_n75 = (FairyGUI.GImage)this.GetChildAt(17);
			// Only transition index 0 is bound here.
			this.m_Idle_Item = this.GetTransitionAt(0);
		}
	}
}
