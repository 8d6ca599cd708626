/*
 * Wraps C_Boss_18_Top_0, whose single child is a nested UI_C_Boss_18_Top_1. The cast at child
 * index 0 holds only if that child is built as that class.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_18_Top_0: GComponent
	{
		public UI_C_Boss_18_Top_1 m_n7;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhdfhtb1ys";


		public static UI_C_Boss_18_Top_0 CreateInstance()
		{
			return (UI_C_Boss_18_Top_0)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_18_Top_0");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n7 = (UI_C_Boss_18_Top_1)this.GetChildAt(0);
			m_Show = this.GetTransitionAt(0);
			m_Idle = this.GetTransitionAt(1);
		}
	}
}
