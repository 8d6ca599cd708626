/*
 * Binds C_Elite_07_Show_Eyes to six images and one idle transition. UI_C_Elite_07_Head_00 uses
 * this component twice, at its child indices 1 and 3.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_07_Show_Eyes : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhmcyqb2h8";

    	public static UI_C_Elite_07_Show_Eyes CreateInstance()
    	{
    		return (UI_C_Elite_07_Show_Eyes)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_07_Show_Eyes");
    	}
    	
    	public FairyGUI.GImage m_n30;
    	public FairyGUI.GImage m_n31;
    	public FairyGUI.GImage m_n32;
    	public FairyGUI.GImage m_n33;
    	public FairyGUI.GImage m_n6;
    	public FairyGUI.GImage m_n11;
    	public FairyGUI.Transition m_Idle;
    	
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Declaration order matches child order, from m_n30 at 0 to m_n11 at 5. Every child is
            // a GImage, so a reorder in the package rebinds fields silently rather than failing a
            // cast.
            m_n30 = (FairyGUI.GImage)GetChildAt(0);
            m_n31 = (FairyGUI.GImage)GetChildAt(1);
            m_n32 = (FairyGUI.GImage)GetChildAt(2);
            m_n33 = (FairyGUI.GImage)GetChildAt(3);
            m_n6 = (FairyGUI.GImage)GetChildAt(4);
            m_n11 = (FairyGUI.GImage)GetChildAt(5);
            m_Idle = GetTransitionAt(0);
        }
    }
}
