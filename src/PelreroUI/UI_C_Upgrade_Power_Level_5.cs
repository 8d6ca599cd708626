/*
 * Level decoration made of a single graph, bound as child 0 when the component is built from the
 * package layout.
 */
namespace PelreroUI
{
	using Utility.GeneralObject;
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Upgrade_Power_Level_5 : GComponent
	{
		public GGraph m_n29;
		public const string URL = "ui://jsuuai76hj98175";

        public UI_C_Upgrade_Power_Level_5()
        {
        }

        public static UI_C_Upgrade_Power_Level_5 CreateInstance()
        {
            return (UI_C_Upgrade_Power_Level_5)UIPackage.CreateObject("PelreroUI", "C_Upgrade_Power_Level_5");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Only one child is bound, and it must be a graph or the cast throws.
            this.m_n29 = (GGraph)this.GetChildAt(0);
        }
	}
}
