/*
 * Shows a floating acid damage number that follows a world position. When built from its resource,
 * it adds itself to GRoot and starts its hide transition; callers then set the value, scale and
 * position. SetPosition draws a random screen offset once. UpdatePosition reprojects the stored
 * world point through the main camera on every call, so the text tracks the point while keeping
 * the same offset.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using Utility.Random;
using Pelrero;

namespace PelreroBattleUI
{
    public class UI_C_DamageText_Acid : GComponent, IDamageText
    {
        public Controller m_DamageType;
        public GTextField m_Text_AcidDamage;
        public Transition m_Hide;
        public const string URL = "ui://rkteh6xhjxk4b1v9";
        /// <summary>
        /// World-space point to follow; UpdatePosition reads it on every call.
        /// </summary>
        private Vector3 m_position;
        /// <summary>
        /// Fixed random offset, added after projection so that it stays in screen units.
        /// </summary>
        private Vector2 m_variance;

        public static UI_C_DamageText_Acid CreateInstance()
        {
            return (UI_C_DamageText_Acid)UIPackage.CreateObject("PelreroBattleUI", "C_DamageText_Acid");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_DamageType = GetControllerAt(0);
            m_Text_AcidDamage = (GTextField)GetChildAt(0);
            m_Hide = GetTransitionAt(0);
        }

        private IRandomSource Rnd => SystemRandom.Inst;

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // Index 0 puts this item first in GRoot's child list, so it draws beneath GRoot's
            // other children.
            GRoot.inst.AddChildAt(this, 0);
            m_Hide.Play();
        }

        public Transition GetHide()
        {
            return m_Hide;
        }

        public void SetDamage(double value)
        {
            // Prefixed with a plus sign; DoubleToLocalization formats the number itself.
            m_Text_AcidDamage.text = "+" + DoubleToString.DoubleToLocalization(value);
        }

        public void SetPosition(Vector3 position)
        {
            m_position = position;
            // Each axis is drawn between -1 and 1 and scaled by 25. For example, a draw of (0.4,
            // -1) gives (10, -25). The offset is kept, so later updates do not jitter.
            m_variance = RandomExtension.GetVector2(Rnd, -Vector2.one, Vector2.one) * 25f;
            UpdatePosition();
        }

        public void SetScale(float ratio)
        {
            this.scale = new Vector2(ratio, ratio);
        }

        public void UpdatePosition()
        {
            var screenPoint = Camera.main.WorldToScreenPoint(m_position);
            // Unity screen y grows upward from the bottom, and FairyGUI global y grows downward,
            // so y is flipped. For example, y 100 on a 1080-high screen becomes 980.
            screenPoint.y = Screen.height - screenPoint.y;
            this.position = GRoot.inst.GlobalToLocal(screenPoint) + m_variance;
        }
    }
}
