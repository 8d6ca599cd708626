/*
 * Wraps C_Elite_11_Show_Head_Mouth: one image plus Show and Idle transitions, held by Head as its
 * child at index 0.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_11_Show_Head_Mouth : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n4;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhpgr5b2jm";

		public static UI_C_Elite_11_Show_Head_Mouth CreateInstance()
		{
			return (UI_C_Elite_11_Show_Head_Mouth)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_11_Show_Head_Mouth");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// This class and Head both name a field m_n4, but each one refers to a different child
			// object.
			m_n4 = (FairyGUI.GImage)GetChildAt(0);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
