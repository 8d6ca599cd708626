/*
 * Single effect row created from a pool by UI_C_Upgrade_Message.Reload. That method picks State
 * index 0, 1 or 2 and writes the explanation text. The controller and two text fields are bound by
 * position from the package layout.
 */
namespace PelreroUI
{
	using Utility.GeneralObject;
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Upgrade_Message_Effect : GComponent
	{
		public Controller m_State;
		public GTextField m_Text_Explain;
		public GTextField m_n18;
		public const string URL = "ui://jsuuai76hj9817a";

        public UI_C_Upgrade_Message_Effect()

        {
        }

        public static UI_C_Upgrade_Message_Effect CreateInstance()
        {
            return (UI_C_Upgrade_Message_Effect)UIPackage.CreateObject("PelreroUI", "C_Upgrade_Message_Effect");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The State controller must be controller 0 and have at least three pages, because
            // Reload selects index 2.
            this.m_State = this.GetControllerAt(0);
            this.m_Text_Explain = (GTextField)this.GetChildAt(0);
            this.m_n18 = (GTextField)this.GetChildAt(1);
        }
	}
}
