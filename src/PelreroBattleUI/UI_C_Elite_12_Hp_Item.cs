/*
 * Wraps C_Elite_12_Hp_Item, which has two images and two transitions, Reduce at index 0 and Add at
 * index 1, with no Show or Idle pair.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_12_Hp_Item : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n13;
		public FairyGUI.GImage m_n11;
		public FairyGUI.Transition m_Reduce;
		public FairyGUI.Transition m_Add;
		public const string URL = "ui://rkteh6xhnxrvoy";

		public static UI_C_Elite_12_Hp_Item CreateInstance()
		{
			return (UI_C_Elite_12_Hp_Item)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_12_Hp_Item");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			// base.ConstructFromXML builds the child list and transitions, and the lookups below
			// depend on it having run first.
			base.ConstructFromXML(xml);

			m_n13 = (FairyGUI.GImage)GetChildAt(0);
			m_n11 = (FairyGUI.GImage)GetChildAt(1);
			m_Reduce = GetTransitionAt(0);
			m_Add = GetTransitionAt(1);
		}
	}
}
