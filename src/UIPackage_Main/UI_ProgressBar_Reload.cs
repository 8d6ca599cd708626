/*
 * Binds the progress bar of the turret ammo display, which sets its value and visibility; its two
 * graph children are cached by index.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace UIPackage_Main
{
	public partial class UI_ProgressBar_Reload : GProgressBar
	{
		public GGraph m_n0;
		public GGraph m_bar;
		public const string URL = "ui://y3kotzkfm6hxd";

		public static UI_ProgressBar_Reload CreateInstance()
		{
			return (UI_ProgressBar_Reload)UIPackage.CreateObject("UIPackage_Main", "ProgressBar_Reload");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n0 = (GGraph)GetChildAt(0);
			m_bar = (GGraph)GetChildAt(1);
		}
	}
}
