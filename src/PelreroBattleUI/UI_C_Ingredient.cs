/*
 * Binds the C_Ingredient component, with no transitions and three children found by position: two
 * graphs on either side of an ingredient GList.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Ingredient : GComponent
    {
        public GGraph m_Img_Size;
        public GList m_List_Ingredient;
        public GGraph m_BacsTower_Level;
        public const string URL = "ui://rkteh6xhpxgnb21j";

        public static UI_C_Ingredient CreateInstance()
        {
            return (UI_C_Ingredient)UIPackage.CreateObject("PelreroBattleUI", "C_Ingredient");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Img_Size = (GGraph)GetChildAt(0);
            // The list sits between the two graphs at index 1, so inserting a child before it in
            // the package would break this cast.
            m_List_Ingredient = (GList)GetChildAt(1);
            m_BacsTower_Level = (GGraph)GetChildAt(2);
        }
    }
}
