/*
 * Wraps a component holding three shield lists and a Show transition. CreateInstance builds it
 * from the package, and ConstructFromXML binds the lists by positions 0 to 2.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_BeiJing : GComponent
    {
        public GList m_List_Shield_0;
        public GList m_List_Shield_1;
        public GList m_List_Shield_2;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhlva6b1x1";

        public static UI_BeiJing CreateInstance()
        {
            return (UI_BeiJing)UIPackage.CreateObject("PelreroBattleUI", "BeiJing");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Each list is bound by child index, so list 0 must be the first child of the layout
            // and list 2 the third.
            this.m_List_Shield_0 = (GList)this.GetChildAt(0);
            this.m_List_Shield_1 = (GList)this.GetChildAt(1);
            this.m_List_Shield_2 = (GList)this.GetChildAt(2);
            this.m_Show = this.GetTransitionAt(0);
        }
    }
}
