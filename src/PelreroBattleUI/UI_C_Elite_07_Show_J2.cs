/*
 * Typed wrapper for C_Elite_07_Show_J2, child 4 of UI_C_Elite_07_Show_01. It binds two images and
 * reads no transition.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_07_Show_J2 : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhmcyqb2hc";

    	public static UI_C_Elite_07_Show_J2 CreateInstance()
    	{
    		return (UI_C_Elite_07_Show_J2)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_07_Show_J2");
    	}
    	
    	public FairyGUI.GImage m_n20;
    	public FairyGUI.GImage m_n9;
    	
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // The base call creates the children before GetChildAt indexes them; both images are
            // then bound by position, 0 then 1.
            base.ConstructFromXML(xml);
            
            m_n20 = (FairyGUI.GImage)GetChildAt(0);
            m_n9 = (FairyGUI.GImage)GetChildAt(1);
        }
    }
}
