/*
 * Wraps the third Elite01 tool graphic, which holds nine images and two transitions.
 * CreateInstance builds it through UIPackage. ConstructFromXML binds the images to children 0 to 8
 * and then the Anim and Show transitions, all after base construction.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Elite01_Tool_03 : GComponent
    {
        public GImage m_n0;
        public GImage m_n52;
        public GImage m_n53;
        public GImage m_n57;
        public GImage m_n58;
        public GImage m_n59;
        public GImage m_n60;
        public GImage m_n61;
        public GImage m_n62;
        public Transition m_Anim;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhle405r";

        public static UI_C_Elite01_Tool_03 CreateInstance()
        {
            return (UI_C_Elite01_Tool_03) UIPackage.CreateObject("PelreroBattleUI", "C_Elite01_Tool_03");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Each field follows child order rather than its numeric suffix; m_n57 sits at index
            // 3, right after m_n53. A cast throws if a slot is not an image.
            this.m_n0 = (GImage) base.GetChildAt(0);
            this.m_n52 = (GImage) base.GetChildAt(1);
            this.m_n53 = (GImage) base.GetChildAt(2);
            this.m_n57 = (GImage) base.GetChildAt(3);
            this.m_n58 = (GImage) base.GetChildAt(4);
            this.m_n59 = (GImage) base.GetChildAt(5);
            this.m_n60 = (GImage) base.GetChildAt(6);
            this.m_n61 = (GImage) base.GetChildAt(7);
            this.m_n62 = (GImage) base.GetChildAt(8);
            this.m_Anim = base.GetTransitionAt(0);
            this.m_Show = base.GetTransitionAt(1);
        }
    }
}
