/*
 * Binds the C_Elite_06_Tool_01_Pop component to its two nested parts, Pop_01 and Pop_02, and to
 * its single transition. UI_C_Elite_06_Tool_01 holds this component at child index 6.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_06_Tool_01_Pop : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhm6cnfl";

    	public static UI_C_Elite_06_Tool_01_Pop CreateInstance()
    	{
    		return (UI_C_Elite_06_Tool_01_Pop)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_Tool_01_Pop");
    	}
    	
    	public UI_C_Elite_06_Tool_01_Pop_01 m_n39;
    	public UI_C_Elite_06_Tool_01_Pop_02 m_n40;
    	public FairyGUI.Transition m_Anim;
    	
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Both children must be built as their generated types, Pop_01 at 0 and Pop_02 at 1,
            // or these casts throw.
            m_n39 = (UI_C_Elite_06_Tool_01_Pop_01)GetChildAt(0);
            m_n40 = (UI_C_Elite_06_Tool_01_Pop_02)GetChildAt(1);
            m_Anim = GetTransitionAt(0);
        }
    }
}
