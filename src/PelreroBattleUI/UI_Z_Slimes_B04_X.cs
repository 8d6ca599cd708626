/*
 * Wraps a PelreroBattleUI package component and binds its children and transitions to typed fields
 * by index during construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Z_Slimes_B04_X : GComponent
	{
		public UI_Z_Slimes_B04_Y m_n20;
		public UI_Z_Slimes_B04_Face_Y m_n21;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhjtnwb28q";

		public static UI_Z_Slimes_B04_X CreateInstance()
		{
			return (UI_Z_Slimes_B04_X)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_B04_X");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children are looked up by position, so reordering them in the package makes these
			// casts throw.
			m_n20 = (UI_Z_Slimes_B04_Y)GetChildAt(0);
			m_n21 = (UI_Z_Slimes_B04_Face_Y)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
