/*
 * Floating enemy health bar placed in screen space over a world position and rescaled each frame
 * from the camera distance. SetHP sets the fill percentage and the label. UpdatePositionAndColor
 * then moves the bar and reads that fill back to choose a red, yellow or green transition.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using UnityEngine;

    public class UI_C_EnemyHp : GComponent
    {
        public GTextField m_title;
        public UI_Bar_EnemyHp m_HPbar;
        public const string URL = "ui://rkteh6xhshyyb1zl";

        public static UI_C_EnemyHp CreateInstance()
        {
            return (UI_C_EnemyHp)UIPackage.CreateObject("PelreroBattleUI", "C_EnemyHp");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_title = (GTextField)GetChildAt(0);
            m_HPbar = (UI_Bar_EnemyHp)GetChildAt(1);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();

            m_HPbar.m_green.Play();
            // Inserting at index 0 puts the bar beneath every other root child; the bottom-center
            // pivot makes position refer to the bar's lower edge.
            GRoot.inst.AddChildAt(this, 0);
            SetPivot(0.5f, 1f, true);
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            UpdateSize();
        }

        public void SetHP(double value, double max)
        {
            // The ratio is clamped to 0..1 and then scaled to a percentage: 30 of 120 gives 25.
            float maxValue = Mathf.Clamp01((float)(value / max)) * 100;
            m_HPbar.value = maxValue;
            m_title.text = Pelrero.DoubleToString.DoubleToLocalization(value);
        }

        public void UpdatePositionAndColor(Vector3 worldPosition)
        {
            Camera cam = Camera.main;
            Vector3 newPos = cam.WorldToScreenPoint(worldPosition + cam.transform.up * 0.3f);
            // Unity screen y grows upward while the UI root measures from the top, hence the flip.
            newPos.y = Screen.height - newPos.y;
            position = GRoot.inst.GlobalToLocal(newPos);

            double curValue = m_HPbar.value;
            double max = m_HPbar.max;
            m_HPbar.m_green.Play();
            // With value 25 on a max of 100, the ratio 0.25 picks yellow; below 0.2 is red, and
            // 0.6 and above is green.
            double percentage = curValue / max;
            if (percentage < 0.2)
                m_HPbar.m_red.Play();
            else if (percentage < 0.6)
                m_HPbar.m_yellow.Play();
            else
                m_HPbar.m_green.Play();
        }

        public void UpdateSize()
        {
            float dis = Main.Battle.gameCamera.cameraDistance;
            // Scale is inversely proportional to camera distance with a floor of 0.6: distance 5
            // gives 2, distance 20 gives 0.5, which is raised to 0.6.
            float scaleValue = 10 / dis;
            if (scaleValue < 0.6f)
            {
                scaleValue = 0.6f;
            }

            SetScale(scaleValue, scaleValue);
        }
    }
}
