/*
 * Binds the main menu button background: five images, a name text, and init and hide transitions,
 * each fetched by index in ConstructFromXML. UI_C_MainMenu binds it at its child index 0, and
 * neither class sets its text or plays its transitions.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero;

namespace PelreroUI
{
	public partial class UI_C_MainMenu_Btn_BackGround : GComponent
	{
		public GImage m_n30;
		public GImage m_n27;
		public GImage m_n28;
		public GImage m_n29;
		public GImage m_n33;
		public GTextField m_Text_Name;
		public Transition m_Init;
		public Transition m_Hide;

		public const string URL = "ui://jsuuai76r0g0b2n2";

		public static UI_C_MainMenu_Btn_BackGround CreateInstance()
		{
			return (UI_C_MainMenu_Btn_BackGround)UIPackage.CreateObject("PelreroUI", "C_MainMenu_Btn_BackGround");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n30 = (GImage)GetChildAt(0);
			m_n27 = (GImage)GetChildAt(1);
			m_n28 = (GImage)GetChildAt(2);
			m_n29 = (GImage)GetChildAt(3);
			m_n33 = (GImage)GetChildAt(4);
			m_Text_Name = (GTextField)GetChildAt(5);
			m_Init = GetTransitionAt(0);
			m_Hide = GetTransitionAt(1);
		}
	}
}
