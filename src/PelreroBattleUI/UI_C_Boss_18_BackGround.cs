/*
 * Binds two image children and one transition of a FairyGUI component to public fields. The fields
 * stay null until ConstructFromXML has run after the base construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_18_BackGround : GComponent
	{
		public GImage m_n32;
		public GImage m_n33;
		public Transition m_Anim;
		public const string URL = "ui://rkteh6xhnxrvtz";

		public static UI_C_Boss_18_BackGround CreateInstance()
		{
			return (UI_C_Boss_18_BackGround)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_18_BackGround");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n32 = (GImage)GetChildAt(0);
			m_n33 = (GImage)GetChildAt(1);
			// This is the only transition read, taken from index 0.
			m_Anim = GetTransitionAt(0);
		}
	}
}
