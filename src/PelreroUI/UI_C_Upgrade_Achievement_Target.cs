/*
 * Target line for an achievement upgrade, holding an explanation text field and a second text
 * field, both bound by child position from the package layout.
 */
namespace PelreroUI
{
	using Utility.GeneralObject;
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Upgrade_Achievement_Target : GComponent
	{
		public GTextField m_Text_Explain;
		public GTextField m_n18;
		public const string URL = "ui://jsuuai76hj9817s";

        public UI_C_Upgrade_Achievement_Target()
        {
        }

        public static UI_C_Upgrade_Achievement_Target CreateInstance()
        {
            return (UI_C_Upgrade_Achievement_Target)UIPackage.CreateObject("PelreroUI", "C_Upgrade_Achievement_Target");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Both children must be text fields in this order, or a cast throws.
            this.m_Text_Explain = (GTextField)this.GetChildAt(0);
            this.m_n18 = (GTextField)this.GetChildAt(1);
        }
	}
}
