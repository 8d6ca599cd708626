/*
 * Binds the C_Elite_07_CurLevel component to its one controller and three images.
 * UI_C_Elite_07_Tool holds this component at child index 4 as m_C_LevelShow.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_07_CurLevel : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhm6cnhi";

    	public static UI_C_Elite_07_CurLevel CreateInstance()
    	{
    		return (UI_C_Elite_07_CurLevel)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_07_CurLevel");
    	}
    	
    	public FairyGUI.Controller m_Level;
    	public FairyGUI.GImage m_n40;
    	public FairyGUI.GImage m_n39;
    	public FairyGUI.GImage m_n41;
    	
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Controllers, children and transitions each have their own index list, so m_Level at
            // controller 0 and m_n40 at child 0 refer to different objects.
            m_Level = GetControllerAt(0);
            m_n40 = (FairyGUI.GImage)GetChildAt(0);
            m_n39 = (FairyGUI.GImage)GetChildAt(1);
            m_n41 = (FairyGUI.GImage)GetChildAt(2);
        }
    }
}
