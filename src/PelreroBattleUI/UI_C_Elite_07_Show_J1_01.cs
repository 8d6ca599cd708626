/*
 * Typed wrapper for C_Elite_07_Show_J1_01, child 0 of UI_C_Elite_07_Show_01. It nests a
 * UI_C_Elite_07_Show_JY_00 and a UI_Component28 and has one transition.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_07_Show_J1_01 : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhmcyqb2h9";

    	public static UI_C_Elite_07_Show_J1_01 CreateInstance()
    	{
    		return (UI_C_Elite_07_Show_J1_01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_07_Show_J1_01");
    	}
    	
    	public UI_C_Elite_07_Show_JY_00 m_n21;
    	public UI_Component28 m_n20;
    	public FairyGUI.Transition m_Idle;
    	
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Both children are cast to component types, so each must be created as that type for
            // construction to succeed.
            m_n21 = (UI_C_Elite_07_Show_JY_00)GetChildAt(0);
            m_n20 = (UI_Component28)GetChildAt(1);
            m_Idle = GetTransitionAt(0);
        }
    }
}
