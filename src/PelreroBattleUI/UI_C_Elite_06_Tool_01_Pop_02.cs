/*
 * Typed wrapper for C_Elite_06_Tool_01_Pop_02, child 1 of UI_C_Elite_06_Tool_01_Pop. It binds
 * seven images and one transition.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_06_Tool_01_Pop_02 : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhm6cnfn";

    	public static UI_C_Elite_06_Tool_01_Pop_02 CreateInstance()
    	{
    		return (UI_C_Elite_06_Tool_01_Pop_02)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_Tool_01_Pop_02");
    	}
    	
    	public FairyGUI.GImage m_n40;
    	public FairyGUI.GImage m_n43;
    	public FairyGUI.GImage m_n45;
    	public FairyGUI.GImage m_n46;
    	public FairyGUI.GImage m_n47;
    	public FairyGUI.GImage m_n48;
    	public FairyGUI.GImage m_n49;
    	public FairyGUI.Transition m_Anim;
    	
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Images are bound at indices 0 through 6 in declaration order. Every child is cast to
            // the same GImage type, so a reordering in the package would not throw here but would
            // swap which image each field names.
            m_n40 = (FairyGUI.GImage)GetChildAt(0);
            m_n43 = (FairyGUI.GImage)GetChildAt(1);
            m_n45 = (FairyGUI.GImage)GetChildAt(2);
            m_n46 = (FairyGUI.GImage)GetChildAt(3);
            m_n47 = (FairyGUI.GImage)GetChildAt(4);
            m_n48 = (FairyGUI.GImage)GetChildAt(5);
            m_n49 = (FairyGUI.GImage)GetChildAt(6);
            m_Anim = GetTransitionAt(0);
        }
    }
}
