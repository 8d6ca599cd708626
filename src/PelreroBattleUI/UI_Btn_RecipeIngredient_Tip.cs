/*
 * Binds the tip overlay nested in each recipe ingredient button, looking up its two children and
 * its single Idle transition by index once the base component is built.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
	public class UI_Btn_RecipeIngredient_Tip : GComponent
	{
		public FairyGUI.GGraph m_Img_Tip;
		public FairyGUI.GImage m_n9;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhjwgwb2ns";

		public static UI_Btn_RecipeIngredient_Tip CreateInstance()
		{
			return (UI_Btn_RecipeIngredient_Tip)UIPackage.CreateObject("PelreroBattleUI", "Btn_RecipeIngredient_Tip");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Img_Tip = (FairyGUI.GGraph)GetChildAt(0);
			m_n9 = (FairyGUI.GImage)GetChildAt(1);
			m_Idle = GetTransitionAt(0);

		}
	}
}
