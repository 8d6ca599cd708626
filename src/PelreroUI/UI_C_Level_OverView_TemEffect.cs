/*
 * Binds the temporary-effect section of the overview from children 0 to 2 by position;
 * UI_C_Level_OverView.Reload clears m_List_Recipe here and adds one item showing the variable-coin
 * factor.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public partial class UI_C_Level_OverView_TemEffect : GComponent
	{
		public GGraph m_n13;
		public GTextField m_n14;
		public GList m_List_Recipe;
		public const string URL = "ui://jsuuai76yqj2b1jl";

		public static UI_C_Level_OverView_TemEffect CreateInstance()
		{
			return (UI_C_Level_OverView_TemEffect)UIPackage.CreateObject("PelreroUI", "C_Level_OverView_TemEffect");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n13 = (GGraph)GetChildAt(0);
			m_n14 = (GTextField)GetChildAt(1);
			m_List_Recipe = (GList)GetChildAt(2);
		}
	}
}
