/*
 * Binds the C_Elite_06_Tool_01 component, a fourteen-child layout, to typed fields. Among its
 * images and two text fields it nests a UI_C_Elite_06_Tool_01_Tool at index 4 and a
 * UI_C_Elite_06_Tool_01_Pop at index 6, and it also has three transitions. Each field is filled
 * once, by position, when FairyGUI constructs the component from its package data.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_06_Tool_01 : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhm6cnfg";

    	public static UI_C_Elite_06_Tool_01 CreateInstance()
    	{
    		return (UI_C_Elite_06_Tool_01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_Tool_01");
    	}
    	
    	public FairyGUI.GImage m_n2;
    	public FairyGUI.GImage m_n22;
    	public FairyGUI.GImage m_n23;
    	public FairyGUI.GImage m_n24;
    	public UI_C_Elite_06_Tool_01_Tool m_n0;
    	public FairyGUI.GImage m_n12;
    	public UI_C_Elite_06_Tool_01_Pop m_n38;
    	public FairyGUI.GImage m_n11;
    	public FairyGUI.GImage m_n10;
    	public FairyGUI.GImage m_n25;
    	public FairyGUI.GImage m_n26;
    	public FairyGUI.GImage m_n27;
    	public FairyGUI.GTextField m_Text_Tip;
    	public FairyGUI.GTextField m_Text_Num;
    	public FairyGUI.Transition m_Anim;
    	public FairyGUI.Transition m_Show;
    	public FairyGUI.Transition m_Idle;
    	
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // The base call builds the children and transitions from the XML; calling GetChildAt
            // before it would find nothing to index.
            base.ConstructFromXML(xml);
            
            // Declaration order matches child order, from m_n2 at index 0 to m_Text_Num at 13. If
            // the published layout moves a child to a slot of another type, its cast throws
            // InvalidCastException; if two images swap, they are rebound silently.
            m_n2 = (FairyGUI.GImage)GetChildAt(0);
            m_n22 = (FairyGUI.GImage)GetChildAt(1);
            m_n23 = (FairyGUI.GImage)GetChildAt(2);
            m_n24 = (FairyGUI.GImage)GetChildAt(3);
            m_n0 = (UI_C_Elite_06_Tool_01_Tool)GetChildAt(4);
            m_n12 = (FairyGUI.GImage)GetChildAt(5);
            m_n38 = (UI_C_Elite_06_Tool_01_Pop)GetChildAt(6);
            m_n11 = (FairyGUI.GImage)GetChildAt(7);
            m_n10 = (FairyGUI.GImage)GetChildAt(8);
            m_n25 = (FairyGUI.GImage)GetChildAt(9);
            m_n26 = (FairyGUI.GImage)GetChildAt(10);
            m_n27 = (FairyGUI.GImage)GetChildAt(11);
            m_Text_Tip = (FairyGUI.GTextField)GetChildAt(12);
            m_Text_Num = (FairyGUI.GTextField)GetChildAt(13);
            // Transitions have their own index list, so m_Anim at transition 0 is unrelated to
            // child 0.
            m_Anim = GetTransitionAt(0);
            m_Show = GetTransitionAt(1);
            m_Idle = GetTransitionAt(2);
        }
    }
}
