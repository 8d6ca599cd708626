/*
 * Typed wrapper for C_Elite_06_Show_Leg_R01, the part that UI_C_Elite_06_Show_Leg_R holds at child
 * index 0. It binds that component's single image by position.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_06_Show_Leg_R01 : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhr58zb2hq";

    	public static UI_C_Elite_06_Show_Leg_R01 CreateInstance()
    	{
    		return (UI_C_Elite_06_Show_Leg_R01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_Show_Leg_R01");
    	}
    	
    	public FairyGUI.GImage m_n56;

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_n56 = (FairyGUI.GImage)GetChildAt(0);
        }
    }
}
