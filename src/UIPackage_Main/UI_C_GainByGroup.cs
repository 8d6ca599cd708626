/*
 * Binds five children by index: a graph, a group list, a label, a number input field and a text.
 * It adds no behaviour and leaves all contents to callers.
 */
namespace UIPackage_Main
{
	// Package name: UIPackage_Main
	// Asset: C_GainByGroup
	// Note: This class is generated. Don't change it.
	// Export url: ui://y3kotzkfugq66
	public class UI_C_GainByGroup : FairyGUI.GComponent
	{
		public const string URL = "ui://y3kotzkfugq66";
		public FairyGUI.GGraph m_n4;
		public FairyGUI.GList m_List_GainByGroup;
		public FairyGUI.GTextField m_Label_GainByGroup;
		public FairyGUI.GTextInput m_Input_Number;
		public FairyGUI.GTextField m_n6;
		public static UI_C_GainByGroup CreateInstance()
		{
			return (UI_C_GainByGroup)FairyGUI.UIPackage.CreateObject("UIPackage_Main", "C_GainByGroup");
		}
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.m_n4 = ((FairyGUI.GGraph)this.GetChildAt(0));
			this.m_List_GainByGroup = ((FairyGUI.GList)this.GetChildAt(1));
			this.m_Label_GainByGroup = ((FairyGUI.GTextField)this.GetChildAt(2));
			// Child 3 must be an input field in the export, because it is cast to GTextInput.
			this.m_Input_Number = ((FairyGUI.GTextInput)this.GetChildAt(3));
			this.m_n6 = ((FairyGUI.GTextField)this.GetChildAt(4));
		}
	}
}
