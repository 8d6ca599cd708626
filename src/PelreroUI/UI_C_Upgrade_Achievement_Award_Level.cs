/*
 * Award entry for an achievement level. It binds an effect text field, an achievement icon
 * component and two idle transitions by position from the package layout. Nothing here plays those
 * transitions, so any animation is started by whoever owns this component.
 */
namespace PelreroUI
{
	using Utility.GeneralObject;
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Upgrade_Achievement_Award_Level : GComponent
	{
		public GTextField m_Text_Effect;
		public UI_C_Achievement_Loader_Icon m_Loader_Icon;
		public Transition m_Idle_Item;
		public Transition m_Idle;
		public const string URL = "ui://jsuuai76pxgnb1kb";

        public UI_C_Upgrade_Achievement_Award_Level()
        {
        }

        public static UI_C_Upgrade_Achievement_Award_Level CreateInstance()
        {
            return (UI_C_Upgrade_Achievement_Award_Level)UIPackage.CreateObject("PelreroUI", "C_Upgrade_Achievement_Award_Level");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child and transition indices follow the layout order; a reordered layout would make
            // these casts throw.
            this.m_Text_Effect = (GTextField)this.GetChildAt(0);
            this.m_Loader_Icon = (UI_C_Achievement_Loader_Icon)this.GetChildAt(1);
            this.m_Idle_Item = this.GetTransitionAt(0);
            this.m_Idle = this.GetTransitionAt(1);
        }
	}
}
