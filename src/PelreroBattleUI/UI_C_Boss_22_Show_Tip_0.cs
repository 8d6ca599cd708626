/*
 * Wraps one package component as typed fields: two images, one nested child component and two
 * transitions. CreateInstance builds it through the package, and FairyGUI then calls
 * ConstructFromXML, which binds every field by its position.
 */
namespace PelreroBattleUI
{
	public partial class UI_C_Boss_22_Show_Tip_0 : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n14;
		public FairyGUI.GImage m_n15;
		public UI_C_Boss_22_Show_Tip_0_B m_n16;
		public FairyGUI.Transition m_Live;
		public FairyGUI.Transition m_Weakness;
		public const string URL = "ui://rkteh6xhwgeyxm";

		public static UI_C_Boss_22_Show_Tip_0 CreateInstance()
		{
			return (UI_C_Boss_22_Show_Tip_0)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_22_Show_Tip_0");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Each child is fetched by its display index. If the children are reordered or retyped
			// in the package, these casts throw.
			m_n14 = (FairyGUI.GImage)GetChildAt(0);
			m_n15 = (FairyGUI.GImage)GetChildAt(1);
			m_n16 = (UI_C_Boss_22_Show_Tip_0_B)GetChildAt(2);
			m_Live = GetTransitionAt(0);
			m_Weakness = GetTransitionAt(1);
		}
	}
}
