/*
 * Binds the FairyGUI component C_Elite_06_Show_Leg_L01 from the PelreroBattleUI package to a typed
 * class with one field for its image child.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_06_Show_Leg_L01 : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhr58zb2hp";

    	public static UI_C_Elite_06_Show_Leg_L01 CreateInstance()
    	{
    		return (UI_C_Elite_06_Show_Leg_L01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_Show_Leg_L01");
    	}
    	
    	public FairyGUI.GImage m_n48;

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 must be an image in the published layout, or this cast throws
            // InvalidCastException.
            m_n48 = (FairyGUI.GImage)GetChildAt(0);
        }
    }
}
