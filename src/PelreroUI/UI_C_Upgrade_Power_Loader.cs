/*
 * Icon holder for an upgrade tile. It binds a sizing graph, an image loader and Over and Up
 * transitions by position from the package layout. Its loader's name matches the one whose url
 * UI_C_Upgrade_Power.SetIcon sets.
 */
namespace PelreroUI
{
	using Utility.GeneralObject;
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Upgrade_Power_Loader : GComponent
	{
		public GGraph m_Size;
		public GLoader m_Loader_Powwe;
		public Transition m_Over;
		public Transition m_Up;
		public const string URL = "ui://jsuuai76hj98173";

        public UI_C_Upgrade_Power_Loader()
        {
        }

        public static UI_C_Upgrade_Power_Loader CreateInstance()
        {
            return (UI_C_Upgrade_Power_Loader)UIPackage.CreateObject("PelreroUI", "C_Upgrade_Power_Loader");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The loader must be child 1, after the sizing graph, and the Over and Up transitions
            // must be transitions 0 and 1.
            this.m_Size = (GGraph)this.GetChildAt(0);
            this.m_Loader_Powwe = (GLoader)this.GetChildAt(1);
            this.m_Over = this.GetTransitionAt(0);
            this.m_Up = this.GetTransitionAt(1);
        }
	}
}
