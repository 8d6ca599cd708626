/*
 * Binds the FairyGUI component C_Elite_11_Show_Hand0_0 from the PelreroBattleUI package to typed
 * fields. Once the base class has built it from package XML, its three image children and two
 * transitions are looked up by position and cached.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_11_Show_Hand0_0 : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n17;
		public FairyGUI.GImage m_n18;
		public FairyGUI.GImage m_n19;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhe3wvb2k7";

		public static UI_C_Elite_11_Show_Hand0_0 CreateInstance()
		{
			return (UI_C_Elite_11_Show_Hand0_0)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_11_Show_Hand0_0");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n17 = (FairyGUI.GImage)GetChildAt(0);
			m_n18 = (FairyGUI.GImage)GetChildAt(1);
			m_n19 = (FairyGUI.GImage)GetChildAt(2);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
