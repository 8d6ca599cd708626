/*
 * Shows ammo and reload progress over a turret. Building from the resource adds it to the root.
 * SetAmmo writes current/max text, and a reload runs as StartReload, repeated SetReloadProgress,
 * then FinishReload.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace UIPackage_Main
{
	public partial class UI_C_TurretAmmo : GComponent
	{
		public GTextField m_Text_LabelBullet;
		public GTextField m_Text_Bullet;
		public UI_ProgressBar_Reload m_ProgressBar_Reload;
		public const string URL = "ui://y3kotzkfm6hxb";

		public static UI_C_TurretAmmo CreateInstance()
		{
			return (UI_C_TurretAmmo)UIPackage.CreateObject("UIPackage_Main", "C_TurretAmmo");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Text_LabelBullet = (GTextField)GetChildAt(0);
			m_Text_Bullet = (GTextField)GetChildAt(1);
			m_ProgressBar_Reload = (UI_ProgressBar_Reload)GetChildAt(2);
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();

			(GRoot.inst).AddChild(this);
		}
		/// <summary>
		/// Leaves the display at 0/0 with an empty, hidden reload bar.
		/// </summary>
		public void Reset()
		{
			SetAmmo(0, 0);
			SetReloadProgress(0);
			m_ProgressBar_Reload.visible = false;
		}
		public void SetAmmo(int current, int max)
		{
			m_Text_Bullet.text = string.Format("{0}/{1}", current, max);
		}
		public void SetReloadProgress(float ratio)
		{
			// A ratio of 0..1 maps to the bar's 0..100, e.g. 0.4 gives 40; values outside that
			// range are clamped.
			m_ProgressBar_Reload.value = Mathf.Clamp01(ratio) * 100;
		}
		public void StartReload()
		{
			m_ProgressBar_Reload.visible = true;
			SetReloadProgress(0);
		}
		public void FinishReload()
		{
			// Hides the bar without zeroing it; StartReload zeroes it the next time.
			m_ProgressBar_Reload.visible = false;
		}
		public void UpdatePosition(Vector3 worldPosition)
		{
			Vector3 screenPosition = Camera.main.WorldToScreenPoint(worldPosition);
			// Flips y from Unity's bottom-up screen space to FairyGUI's top-down one.
			screenPosition.y = Screen.height - screenPosition.y;
			this.position = GRoot.inst.GlobalToLocal(screenPosition);
		}

	}
}
