/*
 * Typed wrapper for C_Elite_06_Tool_01_Tool, the nested part that UI_C_Elite_06_Tool_01 holds at
 * child index 4. It binds six images and two transitions, m_Show and m_Idle.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_06_Tool_01_Tool : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhk581hq";

    	public static UI_C_Elite_06_Tool_01_Tool CreateInstance()
    	{
    		return (UI_C_Elite_06_Tool_01_Tool)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_Tool_01_Tool");
    	}
    	
    	public FairyGUI.GImage m_n0;
    	public FairyGUI.GImage m_n33;
    	public FairyGUI.GImage m_n29;
    	public FairyGUI.GImage m_n30;
    	public FairyGUI.GImage m_n31;
    	public FairyGUI.GImage m_n32;
    	public FairyGUI.Transition m_Show;
    	public FairyGUI.Transition m_Idle;
    	
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Field names carry no index meaning: m_n0 happens to be child 0, but m_n33 is child 1
            // and m_n29 is child 2.
            m_n0 = (FairyGUI.GImage)GetChildAt(0);
            m_n33 = (FairyGUI.GImage)GetChildAt(1);
            m_n29 = (FairyGUI.GImage)GetChildAt(2);
            m_n30 = (FairyGUI.GImage)GetChildAt(3);
            m_n31 = (FairyGUI.GImage)GetChildAt(4);
            m_n32 = (FairyGUI.GImage)GetChildAt(5);
            // These transitions are separate from the parent's m_Show and m_Idle, which the parent
            // binds at its own transition indices 1 and 2.
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
