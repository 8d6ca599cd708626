/*
 * Binds a component with two images, one text field and three transitions. The text field is the
 * only bound child here that is not an image or a nested wrapper.
 */
namespace PelreroBattleUI
{
	public partial class UI_C_Boss_23_Show_QianJing_Door : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n65;
		public FairyGUI.GImage m_n66;
		/// <summary>
		/// The text field is bound at index 2. Anything writing to it must wait until
		/// ConstructFromXML has run, since it is null before then.
		/// </summary>
		public FairyGUI.GTextField m_Text_Des;
		public FairyGUI.Transition m_UpToOver;
		public FairyGUI.Transition m_OverToUp;
		public FairyGUI.Transition m_Init;
		public const string URL = "ui://rkteh6xhk0zfb2qp";

		public static UI_C_Boss_23_Show_QianJing_Door CreateInstance()
		{
			return (UI_C_Boss_23_Show_QianJing_Door)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_23_Show_QianJing_Door");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n65 = (FairyGUI.GImage)GetChildAt(0);
			m_n66 = (FairyGUI.GImage)GetChildAt(1);
			m_Text_Des = (FairyGUI.GTextField)GetChildAt(2);
			// The two state-change transitions take indices 0 and 1, and the init transition comes
			// last at index 2. This differs from the parent, where state changes sit at 2 and 3.
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_Init = GetTransitionAt(2);
		}
	}
}
