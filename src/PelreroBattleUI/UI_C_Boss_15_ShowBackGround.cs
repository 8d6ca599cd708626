/*
 * Binds a component of one image and one Idle transition by position in the package layout. The
 * cast and index break if that order changes.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
	public class UI_C_Boss_15_ShowBackGround:GComponent
    {
		public GImage m_n11;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhnxrvt1";

		public static UI_C_Boss_15_ShowBackGround CreateInstance()
		{
			return (UI_C_Boss_15_ShowBackGround)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_15_ShowBackGround");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n11 = (GImage)GetChildAt(0);
			m_Idle = GetTransitionAt(0);
		}
    }
}
