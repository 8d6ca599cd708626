/*
 * Notice shown when an upgrade reaches its maximum level. UI_C_Upgrade_Message holds one as its
 * m_n27 child. It binds a sizing graph, a second graph, a text field and a Light transition by
 * position from the package layout.
 */
namespace PelreroUI
{
	using Utility.GeneralObject;
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Upgrade_MaxLevelTip : GComponent
	{
		public GGraph m_Size;
		public GGraph m_n28;
		public GTextField m_n26;
		public Transition m_Light;
		public const string URL = "ui://jsuuai76p92bb1kp";

        public UI_C_Upgrade_MaxLevelTip()
        {
        }

        public static UI_C_Upgrade_MaxLevelTip CreateInstance()
        {
            return (UI_C_Upgrade_MaxLevelTip)UIPackage.CreateObject("PelreroUI", "C_Upgrade_MaxLevelTip");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The three children and the single transition are taken in layout order, and a
            // reordered layout breaks these casts.
            this.m_Size = (GGraph)this.GetChildAt(0);
            this.m_n28 = (GGraph)this.GetChildAt(1);
            this.m_n26 = (GTextField)this.GetChildAt(2);
            this.m_Light = this.GetTransitionAt(0);
        }
	}
}
