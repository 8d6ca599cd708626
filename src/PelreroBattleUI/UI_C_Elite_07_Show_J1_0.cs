/*
 * Typed wrapper for C_Elite_07_Show_J1_0, child 5 of UI_C_Elite_07_Show_01. It binds two images
 * and one transition.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_07_Show_J1_0 : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhmcyqb2hb";

    	public static UI_C_Elite_07_Show_J1_0 CreateInstance()
    	{
    		return (UI_C_Elite_07_Show_J1_0)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_07_Show_J1_0");
    	}
    	
    	public FairyGUI.GImage m_n18;
    	public FairyGUI.GImage m_n10;
    	public FairyGUI.Transition m_Idle;
    	
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            // m_n18 is child 0 and m_n10 is child 1; both are images, so a swap in the package
            // would not be caught here.
            m_n18 = (FairyGUI.GImage)GetChildAt(0);
            m_n10 = (FairyGUI.GImage)GetChildAt(1);
            m_Idle = GetTransitionAt(0);
        }
    }
}
