/*
 * Binds a component with two images, a text field named m_Text_HpFactor, and Show and Idle
 * transitions.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_Hp : GComponent
	{
		public GImage m_n37;
		public GImage m_n38;
		public GTextField m_Text_HpFactor;
		public Transition m_Show;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhjtnwb299";

		public static UI_C_Boss_Hp CreateInstance()
		{
			return (UI_C_Boss_Hp)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_Hp");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n37 = (GImage)GetChildAt(0);
			m_n38 = (GImage)GetChildAt(1);
			// The text field must remain child 2. Code that writes to m_Text_HpFactor depends on
			// this binding having succeeded.
			m_Text_HpFactor = (GTextField)GetChildAt(2);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
