/*
 * Binds a label component whose only child, cached as m_title, is read by index; the property
 * panel's AddMod pools these labels by this URL.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace UIPackage_Main
{
	public partial class UI_Label_Default : GLabel
	{
		public GTextField m_title;
		public const string URL = "ui://y3kotzkfnc9oq";

		public static UI_Label_Default CreateInstance()
		{
			return (UI_Label_Default)UIPackage.CreateObject("UIPackage_Main", "Label_Default");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_title = (GTextField)GetChildAt(0);
		}
	}
}
