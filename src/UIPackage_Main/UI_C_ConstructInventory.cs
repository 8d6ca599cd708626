/*
 * Binds the construct inventory's background graph, list and label by child index 0, 1 and 2, and
 * exposes them as public fields for callers to fill. There is no behaviour beyond this binding.
 */
namespace UIPackage_Main
{
	// Package name: UIPackage_Main
	// Asset: C_ConstructInventory
	// Note: This class is generated. Don't change it.
	// Export url: ui://y3kotzkfugq65
	public class UI_C_ConstructInventory : FairyGUI.GComponent
	{
		public const string URL = "ui://y3kotzkfugq65";
		public FairyGUI.GGraph m_n2;
		public FairyGUI.GList m_List_ConstructInventory;
		public FairyGUI.GTextField m_Label_Inventory;
		public static UI_C_ConstructInventory CreateInstance()
		{
			return (UI_C_ConstructInventory)FairyGUI.UIPackage.CreateObject("UIPackage_Main", "C_ConstructInventory");
		}
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			// If the export's child order changes, these index casts throw.
			base.ConstructFromXML(xml);
			this.m_n2 = ((FairyGUI.GGraph)this.GetChildAt(0));
			this.m_List_ConstructInventory = ((FairyGUI.GList)this.GetChildAt(1));
			this.m_Label_Inventory = ((FairyGUI.GTextField)this.GetChildAt(2));
		}
	}
}
