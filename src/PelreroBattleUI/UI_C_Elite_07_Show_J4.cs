/*
 * Typed wrapper for C_Elite_07_Show_J4, child 2 of UI_C_Elite_07_Show_01. It binds two images and
 * reads no transition.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_07_Show_J4 : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhmcyqb2he";

    	public static UI_C_Elite_07_Show_J4 CreateInstance()
    	{
    		return (UI_C_Elite_07_Show_J4)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_07_Show_J4");
    	}
    	
    	public FairyGUI.GImage m_n22;
    	public FairyGUI.GImage m_n7;
    	
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // The children exist only after this base call; both are GImage, so swapping them in
            // the package would not throw.
            base.ConstructFromXML(xml);
            
            m_n22 = (FairyGUI.GImage)GetChildAt(0);
            m_n7 = (FairyGUI.GImage)GetChildAt(1);
        }
    }
}
