/*
 * Typed wrapper for C_Elite_07_Show_JY_00, child 0 of UI_C_Elite_07_Show_J1_01. It binds seven
 * images, m_n23 through m_n29 at child indices 0 to 6, and one transition.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_07_Show_JY_00 : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhmcyqb2h7";

    	public static UI_C_Elite_07_Show_JY_00 CreateInstance()
    	{
    		return (UI_C_Elite_07_Show_JY_00)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_07_Show_JY_00");
    	}
    	
    	public FairyGUI.GImage m_n23;
    	public FairyGUI.GImage m_n24;
    	public FairyGUI.GImage m_n25;
    	public FairyGUI.GImage m_n26;
    	public FairyGUI.GImage m_n27;
    	public FairyGUI.GImage m_n28;
    	public FairyGUI.GImage m_n29;
    	public FairyGUI.Transition m_Idle;
    	
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            // The package must build at least seven children for these lookups to succeed. Because
            // all of them are cast to GImage, reordered images bind without error.
            m_n23 = (FairyGUI.GImage)GetChildAt(0);
            m_n24 = (FairyGUI.GImage)GetChildAt(1);
            m_n25 = (FairyGUI.GImage)GetChildAt(2);
            m_n26 = (FairyGUI.GImage)GetChildAt(3);
            m_n27 = (FairyGUI.GImage)GetChildAt(4);
            m_n28 = (FairyGUI.GImage)GetChildAt(5);
            m_n29 = (FairyGUI.GImage)GetChildAt(6);
            m_Idle = GetTransitionAt(0);
        }
    }
}
