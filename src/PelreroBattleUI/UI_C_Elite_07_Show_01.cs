/*
 * Assembles the C_Elite_07_Show_01 figure from typed parts, bound in child order 0 to 6:
 * UI_C_Elite_07_Show_J1_01, an image, J4, J3, J2, J1_0 and UI_C_Elite_07_Head_00. It also binds
 * two transitions, m_Idle_Fly and m_Idle_Walk, and is itself child 0 of UI_C_Elite_07_Show_00.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_07_Show_01 : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhmcyqb2hf";

    	public static UI_C_Elite_07_Show_01 CreateInstance()
    	{
    		return (UI_C_Elite_07_Show_01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_07_Show_01");
    	}
    	
    	public UI_C_Elite_07_Show_J1_01 m_n19;
    	public FairyGUI.GImage m_n14;
    	public UI_C_Elite_07_Show_J4 m_n22;
    	public UI_C_Elite_07_Show_J3 m_n21;
    	public UI_C_Elite_07_Show_J2 m_n20;
    	public UI_C_Elite_07_Show_J1_0 m_n18;
    	public UI_C_Elite_07_Head_00 m_n15;
    	public FairyGUI.Transition m_Idle_Fly;
    	public FairyGUI.Transition m_Idle_Walk;
    	
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            // The seven children are cast to seven different types. A layout change that moves a
            // part to another index therefore throws InvalidCastException here rather than binding
            // the wrong part.
            m_n19 = (UI_C_Elite_07_Show_J1_01)GetChildAt(0);
            m_n14 = (FairyGUI.GImage)GetChildAt(1);
            m_n22 = (UI_C_Elite_07_Show_J4)GetChildAt(2);
            m_n21 = (UI_C_Elite_07_Show_J3)GetChildAt(3);
            m_n20 = (UI_C_Elite_07_Show_J2)GetChildAt(4);
            m_n18 = (UI_C_Elite_07_Show_J1_0)GetChildAt(5);
            m_n15 = (UI_C_Elite_07_Head_00)GetChildAt(6);
            m_Idle_Fly = GetTransitionAt(0);
            m_Idle_Walk = GetTransitionAt(1);
        }
    }
}
