/*
 * Cost display for an upgrade. It holds a sizing graph, a second graph, four text fields (two of
 * them named for level and effect) and show and hide transitions, all bound by position from the
 * package layout. Neither transition is played here, so callers control its appearance by playing
 * them.
 */
namespace PelreroUI
{
	using Utility.GeneralObject;
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Upgrade_Cost : GComponent
	{
		public GGraph m_Size;
		public GGraph m_n74;
		public GTextField m_n75;
		public GTextField m_n76;
		public GTextField m_Text_Level;
		public GTextField m_Text_Effect;
		public Transition m_Show;
		public Transition m_Hide;
		public const string URL = "ui://jsuuai76ifnrzb2wi";

        public UI_C_Upgrade_Cost()
        {
        }

        public static UI_C_Upgrade_Cost CreateInstance()
        {
            return (UI_C_Upgrade_Cost)UIPackage.CreateObject("PelreroUI", "C_Upgrade_Cost");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Index order must match the layout. m_Size is child 0 and the level and effect texts
            // are children 4 and 5.
            this.m_Size = (GGraph)this.GetChildAt(0);
            this.m_n74 = (GGraph)this.GetChildAt(1);
            this.m_n75 = (GTextField)this.GetChildAt(2);
            this.m_n76 = (GTextField)this.GetChildAt(3);
            this.m_Text_Level = (GTextField)this.GetChildAt(4);
            this.m_Text_Effect = (GTextField)this.GetChildAt(5);
            this.m_Show = this.GetTransitionAt(0);
            this.m_Hide = this.GetTransitionAt(1);
        }
	}
}
