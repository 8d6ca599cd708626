/*
 * Wraps a FairyGUI tip component, binding its first two children as images and its first
 * transition as the idle animation.
 */
using PelreroBattleUI;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Tip_B_M00 : GComponent
	{
		public GImage m_Tip0_M00;
		public GImage m_Tip1_M00;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xheywpb201";

		public static UI_Tip_B_M00 CreateInstance()
		{
			return (UI_Tip_B_M00)UIPackage.CreateObject("PelreroBattleUI","Tip_B_M00");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// These lookups use child order, so children 0 and 1 must stay images or the casts
			// throw.
			m_Tip0_M00 = (GImage)GetChildAt(0);
			m_Tip1_M00 = (GImage)GetChildAt(1);
			m_Idle = GetTransitionAt(0);
		}
	}
}
