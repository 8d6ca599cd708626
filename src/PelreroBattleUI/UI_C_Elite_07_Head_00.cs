/*
 * Binds C_Elite_07_Head_00, the part that UI_C_Elite_07_Show_01 holds at child index 6. Its fields
 * cover three images interleaved with two separate UI_C_Elite_07_Show_Eyes instances, plus one
 * transition.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_07_Head_00 : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhmcyqb2ha";

    	public static UI_C_Elite_07_Head_00 CreateInstance()
    	{
    		return (UI_C_Elite_07_Head_00)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_07_Head_00");
    	}
    	
    	public FairyGUI.GImage m_n15;
    	public UI_C_Elite_07_Show_Eyes m_n34;
    	public FairyGUI.GImage m_n17;
    	public UI_C_Elite_07_Show_Eyes m_n30;
    	public FairyGUI.GImage m_n16;
    	public FairyGUI.Transition m_Idle;
    	
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            m_n15 = (FairyGUI.GImage)GetChildAt(0);
            // Children 1 and 3 are two distinct Show_Eyes objects of the same type. Each has its
            // own fields and its own m_Idle transition, so they can be driven independently.
            m_n34 = (UI_C_Elite_07_Show_Eyes)GetChildAt(1);
            m_n17 = (FairyGUI.GImage)GetChildAt(2);
            m_n30 = (UI_C_Elite_07_Show_Eyes)GetChildAt(3);
            m_n16 = (FairyGUI.GImage)GetChildAt(4);
            m_Idle = GetTransitionAt(0);
        }
    }
}
