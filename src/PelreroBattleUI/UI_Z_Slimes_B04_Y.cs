/*
 * Follows the same pattern for a component with one typed child and two transitions, all bound by
 * index.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Z_Slimes_B04_Y : GComponent
	{
		public UI_Z_Slimes_B04_Q m_n20;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhjtnwb28z";

		public static UI_Z_Slimes_B04_Y CreateInstance()
		{
			// The cast holds only if this class is registered as the extension for that package
			// item; otherwise it throws.
			return (UI_Z_Slimes_B04_Y)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_B04_Y");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n20 = (UI_Z_Slimes_B04_Q)GetChildAt(0);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
