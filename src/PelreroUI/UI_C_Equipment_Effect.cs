/*
 * Binds two text fields, the equipment effect text and a tip text, by index after the base builds
 * the component.
 */
namespace PelreroUI
{
	public class UI_C_Equipment_Effect : FairyGUI.GComponent
	{
		public FairyGUI.GTextField m_Text_Equipment_Effect;

		public FairyGUI.GTextField m_Text_Tip;

		public const string URL = "ui://jsuuai76wkuk12j";

		public static UI_C_Equipment_Effect CreateInstance()
		{
			return (UI_C_Equipment_Effect)FairyGUI.UIPackage.CreateObject("PelreroUI", "C_Equipment_Effect");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_Text_Equipment_Effect = (FairyGUI.GTextField)GetChildAt(0);
			m_Text_Tip = (FairyGUI.GTextField)GetChildAt(1);
		}
	}
}
