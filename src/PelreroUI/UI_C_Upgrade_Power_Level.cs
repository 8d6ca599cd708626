/*
 * Level indicator for an upgrade tile, holding a sizing graph and a lock graph bound by child
 * position. The lock graph's name matches the one UI_C_Upgrade_Power.SetIconMask scales.
 */
namespace PelreroUI
{
	using Utility.GeneralObject;
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Upgrade_Power_Level : GComponent
	{
		public GGraph m_Size;
		public GGraph m_Img_Lock;
		public const string URL = "ui://jsuuai76hj98174";

        public UI_C_Upgrade_Power_Level()
        {
        }

        public static UI_C_Upgrade_Power_Level CreateInstance()
        {
            return (UI_C_Upgrade_Power_Level)UIPackage.CreateObject("PelreroUI", "C_Upgrade_Power_Level");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The sizing graph must be child 0 and the lock graph child 1.
            this.m_Size =  (GGraph)this.GetChildAt(0);
            this.m_Img_Lock = (GGraph)this.GetChildAt(1);
        }
	}
}
