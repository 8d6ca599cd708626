/*
 * Binds a preset panel's graph, list and label by child index in ConstructFromXML, so the order
 * must match the package layout; CreateInstance builds it through UIPackage.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace UIPackage_Main
{
	public partial class UI_C_Preset : GComponent
	{
		public GGraph m_n2;
		public GList m_List_Preset;
		public GTextField m_Label_Preset;
		public const string URL = "ui://y3kotzkfugq67";

		public static UI_C_Preset CreateInstance()
		{
			return (UI_C_Preset)UIPackage.CreateObject("UIPackage_Main", "C_Preset");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n2 = (GGraph)GetChildAt(0);
			m_List_Preset = (GList)GetChildAt(1);
			m_Label_Preset = (GTextField)GetChildAt(2);
		}
	}
}
