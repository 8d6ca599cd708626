/*
 * Binds the C_Elite_07_Door component to its three images and two transitions, m_Open and m_Show,
 * through index lookups that run once at construction.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_07_Door : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhm6cnhj";

    	public static UI_C_Elite_07_Door CreateInstance()
    	{
    		return (UI_C_Elite_07_Door)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_07_Door");
    	}
    	
    	public FairyGUI.GImage m_n14;
    	public FairyGUI.GImage m_n12;
    	public FairyGUI.GImage m_n13;
    	public FairyGUI.Transition m_Open;
    	public FairyGUI.Transition m_Show;
    	
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            m_n14 = (FairyGUI.GImage)GetChildAt(0);
            m_n12 = (FairyGUI.GImage)GetChildAt(1);
            m_n13 = (FairyGUI.GImage)GetChildAt(2);
            // m_Open takes transition 0 and m_Show takes transition 1. The index, not the name,
            // decides which animation each field gets, and a wrong index raises no error because
            // no cast is involved.
            m_Open = GetTransitionAt(0);
            m_Show = GetTransitionAt(1);
        }
    }
}
