/*
 * Binds two image children and one transition of a FairyGUI component to public fields. The fields
 * are filled by position in ConstructFromXML, after the base class has built the children.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_18_Conveyor : GComponent
	{
		public GImage m_n20;
		public GImage m_n21;
		public Transition m_Anim;
		public const string URL = "ui://rkteh6xhnxrvtx";

		public static UI_C_Boss_18_Conveyor CreateInstance()
		{
			return (UI_C_Boss_18_Conveyor)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_18_Conveyor");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n20 = (GImage)GetChildAt(0);
			m_n21 = (GImage)GetChildAt(1);
			// This is the only transition read, taken from index 0.
			m_Anim = GetTransitionAt(0);
		}
	}
}
