/*
 * Background of the task bar, made of four images bound by child position when the component is
 * built from the package layout. It has no behavior beyond that binding.
 */
namespace PelreroUI
{
	using Utility.GeneralObject;
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_TaskBar_BackGround : GComponent
	{
		public GImage m_n1;
		public GImage m_n2;
		public GImage m_n3;
		public GImage m_n4;
		public const string URL = "ui://jsuuai76uqi8b2o2";

        public UI_C_TaskBar_BackGround()
        {
        }

        public static UI_C_TaskBar_BackGround CreateInstance()
        {
            return (UI_C_TaskBar_BackGround)UIPackage.CreateObject("PelreroUI", "C_TaskBar_BackGround");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children 0 to 3 must all be images in the layout, or these casts throw.
            this.m_n1 = (GImage)this.GetChildAt(0);
            this.m_n2 = (GImage)this.GetChildAt(1);
            this.m_n3 = (GImage)this.GetChildAt(2);
            this.m_n4 = (GImage)this.GetChildAt(3);
        }
	}
}
