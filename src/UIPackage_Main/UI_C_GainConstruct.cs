namespace UIPackage_Main
{
	// Package name: UIPackage_Main
	// Asset: C_GainConstruct
	// Note: This class is generated. Don't change it.
	// Export url: ui://y3kotzkfugq64
	public class UI_C_GainConstruct : FairyGUI.GComponent
	{
		public const string URL = "ui://y3kotzkfugq64";
		public FairyGUI.GGraph m_n2;
		public FairyGUI.GTextField m_Label_GainConstruct;
		public FairyGUI.GList m_List_Content;
		public static UI_C_GainConstruct CreateInstance()
		{
			return (UI_C_GainConstruct)FairyGUI.UIPackage.CreateObject("UIPackage_Main", "C_GainConstruct");
		}
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			// Indices follow the asset's child order of graph, text field and list, and a mismatch
			// makes these casts throw.
			this.m_n2 = ((FairyGUI.GGraph)this.GetChildAt(0));
			this.m_Label_GainConstruct = ((FairyGUI.GTextField)this.GetChildAt(1));
			this.m_List_Content = ((FairyGUI.GList)this.GetChildAt(2));
		}
	}
}
