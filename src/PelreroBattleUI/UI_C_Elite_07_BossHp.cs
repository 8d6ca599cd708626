/*
 * Binds the C_Elite_07_BossHp component's three images and two transitions, m_2To1 and m_1To0, to
 * typed fields when FairyGUI builds it from the package.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_07_BossHp : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhm6cnhh";

    	public static UI_C_Elite_07_BossHp CreateInstance()
    	{
    		return (UI_C_Elite_07_BossHp)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_07_BossHp");
    	}
    	
    	public FairyGUI.GImage m_n39;
    	public FairyGUI.GImage m_n38;
    	public FairyGUI.GImage m_n37;
    	public FairyGUI.Transition m_2To1;
    	public FairyGUI.Transition m_1To0;
    	
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            m_n39 = (FairyGUI.GImage)GetChildAt(0);
            m_n38 = (FairyGUI.GImage)GetChildAt(1);
            m_n37 = (FairyGUI.GImage)GetChildAt(2);
            // m_2To1 is transition 0 and m_1To0 is transition 1, so the names descend while the
            // indices ascend. A swap in the package would bind each field to the other animation
            // without error.
            m_2To1 = GetTransitionAt(0);
            m_1To0 = GetTransitionAt(1);
        }
    }
}
