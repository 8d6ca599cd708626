/*
 * Typed wrapper for C_Elite_07_Show_J3, child 3 of UI_C_Elite_07_Show_01. It binds two images and
 * reads no transition.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_07_Show_J3 : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhmcyqb2hd";

    	public static UI_C_Elite_07_Show_J3 CreateInstance()
    	{
    		return (UI_C_Elite_07_Show_J3)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_07_Show_J3");
    	}
    	
    	public FairyGUI.GImage m_n21;
    	public FairyGUI.GImage m_n8;
    	
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // The base construction must precede the lookups below; m_n21 is child 0 and m_n8 is
            // child 1, regardless of their numbering.
            base.ConstructFromXML(xml);
            
            m_n21 = (FairyGUI.GImage)GetChildAt(0);
            m_n8 = (FairyGUI.GImage)GetChildAt(1);
        }
    }
}
