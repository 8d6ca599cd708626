/*
 * Binds an image, a GMovieClip frame animation, and the Idle and Show transitions of the component
 * that UI_C_Elite_13_Show keeps as child 0.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_13_Show_Ball : GComponent
    {
        public GImage m_n21;
        public GMovieClip m_n73;
        public Transition m_Idle;
        public Transition m_Show;

        public const string URL = "ui://rkteh6xhp829b2fw";

        public static UI_C_Elite_13_Show_Ball CreateInstance()
        {
            return (UI_C_Elite_13_Show_Ball)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_13_Show_Ball");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n21 = (GImage)GetChildAt(0);
            // Child 1 must be a movie clip in the package. GMovieClip is a separate type from
            // GImage, so an image at this position makes the cast throw.
            m_n73 = (GMovieClip)GetChildAt(1);
            m_Idle = GetTransitionAt(0);
            m_Show = GetTransitionAt(1);
        }
    }
}
