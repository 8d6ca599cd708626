/*
 * Wraps C_Boss_19_Item_Head_Body: four images at children 0 to 3 and the transitions Idle and
 * Idle_Start. CreateInstance builds it through UIPackage and ConstructFromXML fills in the fields.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_19_Item_Head_Body: GComponent
	{
		public GImage m_n105;
		public GImage m_n106;
		public GImage m_n107;
		public GImage m_n108;
		public Transition m_Idle;
		public Transition m_Idle_Start;
		public const string URL = "ui://rkteh6xhjh39b1xc";


		public static UI_C_Boss_19_Item_Head_Body CreateInstance()
		{
			return (UI_C_Boss_19_Item_Head_Body)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_19_Item_Head_Body");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// This m_n105 is a plain GImage, while the m_n105 of UI_C_Boss_19_Item_Head is the
			// Eyes component. The names match but the types differ.
			m_n105 = (GImage)this.GetChildAt(0);
			m_n106 = (GImage)this.GetChildAt(1);
			m_n107 = (GImage)this.GetChildAt(2);
			m_n108 = (GImage)this.GetChildAt(3);
			m_Idle = this.GetTransitionAt(0);
			m_Idle_Start = this.GetTransitionAt(1);
		}
	}
}
