namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;
		
	public class UI_C_Elite01_Tower_Item : GComponent
	{
		public GLoader m_n125;
		public GImage m_n123;
		public const string URL = "ui://rkteh6xhle405y";

		public static UI_C_Elite01_Tower_Item CreateInstance()
		{
			return (UI_C_Elite01_Tower_Item)UIPackage.CreateObject("PelreroBattleUI", "C_Elite01_Tower_Item");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// m_n125 is a GLoader, not an image; the cast fails if index 0 holds another type.
			m_n125 = (GLoader)GetChildAt(0);
			m_n123 = (GImage)GetChildAt(1);
		}
	}
}
