/*
 * Wraps C_Boss_19_Item_Head: two images around a nested UI_C_Boss_19_Item_Head_Eyes at child 1,
 * with Idle and Idle_Start as transitions 0 and 1.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_19_Item_Head: GComponent
	{
		public GImage m_n104;
		public UI_C_Boss_19_Item_Head_Eyes m_n105;
		public GImage m_n108;
		public Transition m_Idle;
		public Transition m_Idle_Start;
		public const string URL = "ui://rkteh6xhgzh8b1xa";


		public static UI_C_Boss_19_Item_Head CreateInstance()
		{
			return (UI_C_Boss_19_Item_Head)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_19_Item_Head");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n104 = (GImage)this.GetChildAt(0);
			// The cast needs child 1 to be built as UI_C_Boss_19_Item_Head_Eyes. That component's
			// own Idle and Idle_Start are reached through m_n105, not through this class's fields.
			m_n105 = (UI_C_Boss_19_Item_Head_Eyes)this.GetChildAt(1);
			m_n108 = (GImage)this.GetChildAt(2);
			m_Idle = this.GetTransitionAt(0);
			m_Idle_Start = this.GetTransitionAt(1);
		}
	}
}
