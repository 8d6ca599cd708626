/*
 * Outer layer of the other hand. It binds one UI_C_Elite_10_Show_Hand_R01 child and this layer's
 * m_Idle; the inner layer carries a separate m_Idle of its own.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_10_Show_Hand_R00 : GComponent
	{
		public UI_C_Elite_10_Show_Hand_R01 m_n68;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhmcyqb2gb";

		public static UI_C_Elite_10_Show_Hand_R00 CreateInstance()
		{
			return (UI_C_Elite_10_Show_Hand_R00)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_10_Show_Hand_R00");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n68 = (UI_C_Elite_10_Show_Hand_R01)GetChildAt(0);
			m_Idle = GetTransitionAt(0);
		}
	}
}
