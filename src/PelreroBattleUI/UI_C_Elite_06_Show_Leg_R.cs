/*
 * Wraps the C_Elite_06_Show_Leg_R component. It exposes its first child as a typed
 * UI_C_Elite_06_Show_Leg_R01 and its first transition as m_Idle.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_06_Show_Leg_R : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhr58zb2hn";

    	public static UI_C_Elite_06_Show_Leg_R CreateInstance()
    	{
    		return (UI_C_Elite_06_Show_Leg_R)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_Show_Leg_R");
    	}
    	
    	public UI_C_Elite_06_Show_Leg_R01 m_n56;
    	public FairyGUI.Transition m_Idle;
    	
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Child 0 must be created as UI_C_Elite_06_Show_Leg_R01, or this cast throws
            // InvalidCastException.
            m_n56 = (UI_C_Elite_06_Show_Leg_R01)GetChildAt(0);
            m_Idle = GetTransitionAt(0);
        }
    }
}
