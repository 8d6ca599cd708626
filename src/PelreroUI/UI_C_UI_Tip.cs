/*
 * Tip panel made of two images, two graphs and a text field, each bound by child position when the
 * component is built from the package layout.
 */
namespace PelreroUI
{
	using Utility.GeneralObject;
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_UI_Tip : GComponent
	{
		public GImage m_n82;
		public GImage m_n83;
		public GGraph m_n84;
		public GGraph m_n85;
		public GTextField m_Text_Tip;
		public const string URL = "ui://jsuuai76r7m7zb2x8";

        public UI_C_UI_Tip()
        {
        }

        public static UI_C_UI_Tip CreateInstance()
        {
            return (UI_C_UI_Tip)UIPackage.CreateObject("PelreroUI", "C_UI_Tip");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            this.m_n82 = (GImage)this.GetChildAt(0);
            this.m_n83 = (GImage)this.GetChildAt(1);
            this.m_n84 = (GGraph)this.GetChildAt(2);
            this.m_n85 = (GGraph)this.GetChildAt(3);
            // The text field must be the fifth child. The four elements before it are bound but
            // carry no descriptive names.
            this.m_Text_Tip = (GTextField)this.GetChildAt(4);
        }
	}
}
