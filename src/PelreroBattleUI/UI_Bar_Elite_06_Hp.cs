/*
 * Progress bar with a sizing graph, a fill image, a nested UI_C_Elite_06_BackGround_Pop component
 * and one transition, all bound by index after construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Bar_Elite_06_Hp : GProgressBar
	{
		public GGraph m_Size;
		public GImage m_bar;
		public UI_C_Elite_06_BackGround_Pop m_C_Pop;
		public Transition m_Idel;
		public const string URL = "ui://rkteh6xhwkuk133";

		public static UI_Bar_Elite_06_Hp CreateInstance()
		{
			return (UI_Bar_Elite_06_Hp)UIPackage.CreateObject("PelreroBattleUI", "Bar_Elite_06_Hp");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.m_Size = (GGraph)this.GetChildAt(0);
			this.m_bar = (GImage)this.GetChildAt(1);
			// This cast holds only when the nested item is registered to that class.
			this.m_C_Pop = (UI_C_Elite_06_BackGround_Pop)this.GetChildAt(2);
			this.m_Idel = this.GetTransitionAt(0);
		}
	}
}
