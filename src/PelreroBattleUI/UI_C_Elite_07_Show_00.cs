/*
 * Wraps C_Elite_07_Show_00, which holds one UI_C_Elite_07_Show_01 at child 0 and has its own
 * m_Idle transition.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_07_Show_00 : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhmcyqb2hg";

    	public static UI_C_Elite_07_Show_00 CreateInstance()
    	{
    		return (UI_C_Elite_07_Show_00)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_07_Show_00");
    	}
    	
    	public UI_C_Elite_07_Show_01 m_n23;
    	public FairyGUI.Transition m_Idle;
    	
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Child 0 must be built as UI_C_Elite_07_Show_01, or this cast throws
            // InvalidCastException.
            m_n23 = (UI_C_Elite_07_Show_01)GetChildAt(0);
            m_Idle = GetTransitionAt(0);
        }
    }
}
