/*
 * Typed wrapper for C_Elite_06_Tool_01_Pop_01, child 0 of UI_C_Elite_06_Tool_01_Pop. It binds four
 * images and one transition by position.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_06_Tool_01_Pop_01 : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhm6cnfm";

    	public static UI_C_Elite_06_Tool_01_Pop_01 CreateInstance()
    	{
    		return (UI_C_Elite_06_Tool_01_Pop_01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_Tool_01_Pop_01");
    	}
    	
    	public FairyGUI.GImage m_n39;
    	public FairyGUI.GImage m_n42;
    	public FairyGUI.GImage m_n44;
    	public FairyGUI.GImage m_n47;
    	public FairyGUI.Transition m_Anim;
    	
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            m_n39 = (FairyGUI.GImage)GetChildAt(0);
            m_n42 = (FairyGUI.GImage)GetChildAt(1);
            m_n44 = (FairyGUI.GImage)GetChildAt(2);
            m_n47 = (FairyGUI.GImage)GetChildAt(3);
            // This m_Anim belongs to this component alone; the parent Pop and Tool_01 each bind
            // their own transition under the same field name.
            m_Anim = GetTransitionAt(0);
        }
    }
}
