/*
 * Wraps a packaged UI component and, once the base class has built its children from layout data,
 * caches its seven images and two transitions in fields so callers can use names instead of
 * indexes.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_05_HP_R00 : GComponent
	{
		public GImage m_n42;
		public GImage m_n46;
		public GImage m_n44;
		public GImage m_n45;
		public GImage m_n6;
		public GImage m_n34;
		public GImage m_n8;
		public Transition m_Show;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhixq0b2dn";

		/// <summary>
		/// Builds a new instance from the package by name; the cast only holds when this class is
		/// registered as the extension for the component's URL.
		/// </summary>
		public static UI_C_Elite_05_HP_R00 CreateInstance()
		{
			return (UI_C_Elite_05_HP_R00)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_05_HP_R00");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Must run first, because it creates the children and transitions that the index
			// lookups below read.
			base.ConstructFromXML(xml);

			m_n42 = (GImage)GetChildAt(0);
			m_n46 = (GImage)GetChildAt(1);
			m_n44 = (GImage)GetChildAt(2);
			m_n45 = (GImage)GetChildAt(3);
			m_n6 = (GImage)GetChildAt(4);
			m_n34 = (GImage)GetChildAt(5);
			m_n8 = (GImage)GetChildAt(6);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
