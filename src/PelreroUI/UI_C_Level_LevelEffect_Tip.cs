/*
 * Binds a tip widget by index: one state controller, six images and four transitions, among them
 * m_Unlock and m_Lock. UI_C_Level_LevelEffect binds three of these widgets as its children 4 to 6,
 * named m_C_Tip_0 to m_C_Tip_2.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
	public class UI_C_Level_LevelEffect_Tip : GComponent
	{
		public Controller m_State;
		public GImage m_n8;
		public GImage m_n11;
		public GImage m_n9;
		public GImage m_n10;
		public GImage m_n12;
		public GImage m_n13;
		public Transition m_Unlock;
		public Transition m_Lock;
		public Transition m_C;
		public Transition m_D;
		public const string URL = "ui://jsuuai76qy9gzb2tt";

		public static UI_C_Level_LevelEffect_Tip CreateInstance()
		{
			return (UI_C_Level_LevelEffect_Tip)UIPackage.CreateObject("PelreroUI", "C_Level_LevelEffect_Tip");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The controller and the children are taken by index, so the order in the package
			// layout decides what each field holds.
			m_State = GetControllerAt(0);
			m_n8 = (GImage)this.GetChildAt(0);
			m_n11 = (GImage)this.GetChildAt(1);
			m_n9 = (GImage)this.GetChildAt(2);
			m_n10 = (GImage)this.GetChildAt(3);
			m_n12 = (GImage)this.GetChildAt(4);
			m_n13 = (GImage)this.GetChildAt(5);
			m_Unlock = this.GetTransitionAt(0);
			m_Lock = this.GetTransitionAt(1);
			m_C = this.GetTransitionAt(2);
			m_D = this.GetTransitionAt(3);
		}
	}
}
