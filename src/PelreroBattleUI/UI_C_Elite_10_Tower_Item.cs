/*
 * Binds a GLoader at index 0 and two images after it. The loader's content can be set at run time,
 * while the two images are fixed by the package.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_10_Tower_Item : GComponent
	{
		public GLoader m_n70;
		public GImage m_n71;
		public GImage m_n72;
		public const string URL = "ui://rkteh6xhnxrvmm";

		public static UI_C_Elite_10_Tower_Item CreateInstance()
		{
			return (UI_C_Elite_10_Tower_Item)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_10_Tower_Item");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 must be a loader; an image in that slot makes this cast throw.
			m_n70 = (GLoader)GetChildAt(0);
			m_n71 = (GImage)GetChildAt(1);
			m_n72 = (GImage)GetChildAt(2);
		}
	}
}
