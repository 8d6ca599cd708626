/*
 * Binds a progress-bar component from the package to a health readout: ConstructFromXML caches its
 * text child and inner bar, building from the resource puts it straight onto the root, and callers
 * feed values through SetHP and move it with UpdatePosition.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace UIPackage_Main
{
	public partial class UI_C_MonsterHP : GProgressBar
	{
		public GTextField m_Text_HP;
		public UI_ProgressBar_HP m_ProgressBar_HP;
		public const string URL = "ui://y3kotzkftv3l9";

		public static UI_C_MonsterHP CreateInstance()
		{
			return (UI_C_MonsterHP)UIPackage.CreateObject("UIPackage_Main", "C_MonsterHP");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Text_HP = (GTextField)GetChildAt(0);
			m_ProgressBar_HP = (UI_ProgressBar_HP)GetChildAt(1);
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();

			(GRoot.inst).AddChild(this);
		}
		public void SetHP(decimal value, decimal max)
		{
			// The ratio is clamped to 0..1 and then scaled to 0..100, e.g. 30 of 120 gives 25; max
			// must be nonzero, since decimal division by zero throws.
			m_ProgressBar_HP.value = Mathf.Clamp01((float)(value / max)) * 100f;
			m_Text_HP.text = string.Format("{0}/{1}", value, max);
		}
		public void UpdatePosition(Vector3 worldPosition)
		{
			Vector3 screenPosition = Camera.main.WorldToScreenPoint(worldPosition);
			// Unity screen y grows upward while FairyGUI's grows downward, so y is flipped before
			// converting to root-local coordinates.
			screenPosition.y = Screen.height - screenPosition.y;
			this.position = GRoot.inst.GlobalToLocal(screenPosition);
		}
	}
}
