/*
 * Wraps C_Boss_19_Item_Blue, the only component in these files that carries a controller. After
 * the base build, ConstructFromXML reads controller 0 into m_Type, along with four images and
 * seven transitions, all by index.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_19_Item_Blue: GComponent
	{
		public Controller m_Type;
		public GImage m_n71;
		public GImage m_n72;
		public GImage m_n73;
		public GImage m_n74;
		public Transition m_Show;
		public Transition m_DieItem;
		public Transition m_Die;
		public Transition m_Idel1Item;
		public Transition m_Idel2Item;
		public Transition m_Idle1;
		public Transition m_Idle2;
		public const string URL = "ui://rkteh6xhnxrvv2";


		public static UI_C_Boss_19_Item_Blue CreateInstance()
		{
			return (UI_C_Boss_19_Item_Blue)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_19_Item_Blue");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Controllers, children and transitions each have their own index list, so index 0
			// picks three different objects here.
			m_Type = this.GetControllerAt(0);
			m_n71 = (GImage)this.GetChildAt(0);
			m_n72 = (GImage)this.GetChildAt(1);
			m_n73 = (GImage)this.GetChildAt(2);
			m_n74 = (GImage)this.GetChildAt(3);
			m_Show = this.GetTransitionAt(0);
			// The Item variants and the plain ones alternate in pairs: DieItem at 1 before Die at
			// 2, then Idel1Item and Idel2Item at 3 and 4 before Idle1 and Idle2 at 5 and 6.
			m_DieItem = this.GetTransitionAt(1);
			m_Die = this.GetTransitionAt(2);
			m_Idel1Item = this.GetTransitionAt(3);
			m_Idel2Item = this.GetTransitionAt(4);
			m_Idle1 = this.GetTransitionAt(5);
			m_Idle2 = this.GetTransitionAt(6);
		}
	}
}
