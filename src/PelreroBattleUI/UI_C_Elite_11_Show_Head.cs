/*
 * Wraps C_Elite_11_Show_Head, whose first child is a Head_Mouth component and whose second is an
 * image, plus Show and Idle transitions. The mouth has its own pair of transitions, and this class
 * does not start them.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_11_Show_Head : FairyGUI.GComponent
	{
		public UI_C_Elite_11_Show_Head_Mouth m_n4;
		public FairyGUI.GImage m_n3;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhpgr5b2ja";

		public static UI_C_Elite_11_Show_Head CreateInstance()
		{
			return (UI_C_Elite_11_Show_Head)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_11_Show_Head");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n4 = (UI_C_Elite_11_Show_Head_Mouth)GetChildAt(0);
			m_n3 = (FairyGUI.GImage)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
