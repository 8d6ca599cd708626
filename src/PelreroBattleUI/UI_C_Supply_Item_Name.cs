/*
 * Name badge of a supply card, holding the current type and level text alongside the "_New" pair.
 * Its four transitions animate between them. UI_C_Supply_Item fills these fields and transition
 * values.
 */
using UnityEngine;
using FairyGUI;


namespace PelreroBattleUI
{
	public class UI_C_Supply_Item_Name : GComponent
	{
		public GTextField m_Text_Type;
		public GTextField m_Text_Level;
		public GTextField m_Text_Level_New;
		public GTextField m_Text_Type_New;
		public Transition m_Upgrade;
		public Transition m_Downgrade;
		public Transition m_Refresh;
		public Transition m_Init;
		public const string URL = "ui://rkteh6xhjwgwb2nw";

		public static UI_C_Supply_Item_Name CreateInstance()
		{
			return (UI_C_Supply_Item_Name)UIPackage.CreateObject("PelreroBattleUI", "C_Supply_Item_Name");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 and 1 hold the current values and 2 and 3 the incoming ones. Their order
			// must match the package layout.
			m_Text_Type = (GTextField)GetChildAt(0);
			m_Text_Level = (GTextField)GetChildAt(1);
			m_Text_Level_New = (GTextField)GetChildAt(2);
			m_Text_Type_New = (GTextField)GetChildAt(3);
			m_Upgrade = GetTransitionAt(0);
			m_Downgrade = GetTransitionAt(1);
			m_Refresh = GetTransitionAt(2);
			m_Init = GetTransitionAt(3);
		}
	}
}
