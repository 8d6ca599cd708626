/*
 * Binds five images and four transitions, m_Hied, m_Show, m_Damage and m_Die, by index. The order
 * of the assignments here, not the names, ties each transition to its index 0 to 3 in the package.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_11_Hp_Item : GComponent
	{
		public GImage m_n21;
		public GImage m_n25;
		public GImage m_n24;
		public GImage m_n23;
		public GImage m_n22;
		public Transition m_Hied;
		public Transition m_Show;
		public Transition m_Damage;
		public Transition m_Die;
		public const string URL = "ui://rkteh6xhnxrvn8";

		public static UI_C_Elite_11_Hp_Item CreateInstance()
		{
			return (UI_C_Elite_11_Hp_Item)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_11_Hp_Item");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The images are bound as m_n21, m_n25, m_n24, m_n23, m_n22, so field numbers run
			// backwards after index 0.
			m_n21 = (GImage)GetChildAt(0);
			m_n25 = (GImage)GetChildAt(1);
			m_n24 = (GImage)GetChildAt(2);
			m_n23 = (GImage)GetChildAt(3);
			m_n22 = (GImage)GetChildAt(4);
			// m_Hied is taken as it stands, at index 0, ahead of m_Show at index 1.
			m_Hied = GetTransitionAt(0);
			m_Show = GetTransitionAt(1);
			m_Damage = GetTransitionAt(2);
			m_Die = GetTransitionAt(3);
		}
	}
}
