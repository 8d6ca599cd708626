/*
 * Binds the C_Elite_06_Summon component to typed fields: two image children and six transitions,
 * each exposed as a public field for other code to use.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_06_Summon : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhm6cnfk";

    	public static UI_C_Elite_06_Summon CreateInstance()
    	{
    		return (UI_C_Elite_06_Summon)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_Summon");
    	}
    	
    	public FairyGUI.GImage m_n47;
    	public FairyGUI.GImage m_n46;
    	public FairyGUI.Transition m_Show_Item;
    	public FairyGUI.Transition m_Hide_Item;
    	public FairyGUI.Transition m_Show;
    	public FairyGUI.Transition m_Hide;
    	public FairyGUI.Transition m_Die;
    	public FairyGUI.Transition m_Idle;
    	
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // base.ConstructFromXML must run first, because it creates the children and
            // transitions that the index lookups below read.
            base.ConstructFromXML(xml);
            
            m_n47 = (FairyGUI.GImage)GetChildAt(0);
            m_n46 = (FairyGUI.GImage)GetChildAt(1);
            // Transitions are read by position, so m_Show_Item through m_Idle map to indices 0 to
            // 5 in their stored package order. GetTransitionAt involves no cast, so reordering
            // them in the package silently swaps which animation each field holds.
            m_Show_Item = GetTransitionAt(0);
            m_Hide_Item = GetTransitionAt(1);
            m_Show = GetTransitionAt(2);
            m_Hide = GetTransitionAt(3);
            m_Die = GetTransitionAt(4);
            m_Idle = GetTransitionAt(5);
        }
    }
}
