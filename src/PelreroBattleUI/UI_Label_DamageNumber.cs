/*
 * Shows a damage number that follows a world position on screen. Constructing it adds it to GRoot
 * and plays its transition at once. SetDamage sets the text, and SetPosition stores the target
 * along with a fixed random offset. UpdatePosition, called after SetPosition, projects the stored
 * target onto the screen.
 */
namespace PelreroBattleUI
{
    using UnityEngine;
    using Utility.Random;
    using FairyGUI;

    public class UI_Label_DamageNumber : FairyGUI.GLabel
    {
        public FairyGUI.Controller m_c_type;
        public FairyGUI.GTextField m_title;
        public FairyGUI.Transition m_t0;

        public const string URL = "ui://rkteh6xhceps100";

        public static UI_Label_DamageNumber CreateInstance()
        {
            return (UI_Label_DamageNumber)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "Label_DamageNumber");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_c_type = this.GetControllerAt(0);
            m_title = (FairyGUI.GTextField)(this.GetChildAt(0));
            m_t0 = this.GetTransitionAt(0);
        }

        private IRandomSource Rnd
        {
            get { return SystemRandom.Inst; }
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            GRoot.inst.AddChild(this);

            m_t0.Play();
        }

        public void SetDamage(decimal value)
        {
            // The "0" format rounds to a whole number, so 12.7 shows as 13 and 12.3 as 12.
            m_title.text = string.Format("{0:0}", value);
        }

        public void SetPosition(Vector3 position)
        {
            m_position = position;
            // The offset is drawn once here, so repeated UpdatePosition calls keep the same offset
            // instead of jittering.
            m_variance = Rnd.GetVector2(-Vector2.one, Vector2.one) * SINGLE_VALUE;
        }

        public void UpdatePosition()
        {
            var uiPos = Camera.main.WorldToScreenPoint(m_position);
            // Screen y grows upward while FairyGUI y grows downward, so at a height of 1080 a
            // screen y of 100 becomes 980.
            uiPos.y = Screen.height - uiPos.y;
            position = GRoot.inst.GlobalToLocal(uiPos) + m_variance;
        }

        // 随机变化范围
        private const float SINGLE_VALUE = 25.0f;
        private Vector3 m_position;
        private Vector2 m_variance;
    }
}
