/*
 * Shows a floating normal damage number that follows a world position. When built from its
 * resource, it adds itself to GRoot and starts its hide transition; callers then set the value,
 * scale and position. SetPosition draws a random screen offset once. UpdatePosition reprojects the
 * stored world point through the main camera on every call, so the text tracks the point while
 * keeping the same offset.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using Utility.Random;
using Pelrero;

namespace PelreroBattleUI
{
    public class UI_C_DamageText_Normal : GComponent, IDamageText
    {
        public GTextField m_Text_Damage;
        public Transition m_Hide;
        public const string URL = "ui://rkteh6xhhf0j17l";
        /// <summary>
        /// World-space point to follow; UpdatePosition reads it on every call.
        /// </summary>
        private Vector3 m_position;
        /// <summary>
        /// Fixed random offset, added after projection so that it stays in screen units.
        /// </summary>
        private Vector2 m_variance;

        public static UI_C_DamageText_Normal CreateInstance()
        {
            return (UI_C_DamageText_Normal)UIPackage.CreateObject("PelreroBattleUI", "C_DamageText_Normal");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_Text_Damage = (GTextField)GetChildAt(0);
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
            // Unlike the acid and crit variants, the number has no plus prefix.
            m_Text_Damage.text = DoubleToString.DoubleToLocalization(value);
        }

        public void SetPosition(Vector3 position)
        {
            m_position = position;
            // This uses twice the spread of the acid and crit texts. Each axis is drawn between -1
            // and 1 and scaled by 50, so a draw of (0.4, -1) gives (20, -50).
            m_variance = RandomExtension.GetVector2(Rnd, -Vector2.one, Vector2.one) * 50f;
            UpdatePosition();
        }

        public void SetScale(float ratio)
        {
            this.scale = new Vector2(ratio, ratio);
        }

        public void UpdatePosition()
        {
            var screenPoint = Camera.main.WorldToScreenPoint(m_position);
            // Flips y from Unity's bottom-up screen space to FairyGUI's top-down space. For
            // example, y 100 on a 1080-high screen becomes 980.
            screenPoint.y = Screen.height - screenPoint.y;
            this.position = GRoot.inst.GlobalToLocal(screenPoint) + m_variance;
        }
    }
}
