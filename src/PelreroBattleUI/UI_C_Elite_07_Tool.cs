/*
 * Binds the C_Elite_07_Tool component, a twenty-child layout, to typed fields. Besides images and
 * two text fields it contains a UI_C_Elite_07_CurLevel at index 4 and a GList at index 17, and it
 * has four transitions. All fields are filled by position in one pass when FairyGUI builds the
 * component, so the published child and transition order must match the indices below. The
 * CurLevel part exposes its own m_Level controller through m_C_LevelShow.
 */
namespace PelreroBattleUI
{
    public class UI_C_Elite_07_Tool : FairyGUI.GComponent
    {
    	public const string URL = "ui://rkteh6xhk581hr";

    	public static UI_C_Elite_07_Tool CreateInstance()
    	{
    		return (UI_C_Elite_07_Tool)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_07_Tool");
    	}
    	
    	public FairyGUI.GImage m_n30;
    	public FairyGUI.GImage m_n24;
    	public FairyGUI.GImage m_n28;
    	public FairyGUI.GImage m_n27;
    	public UI_C_Elite_07_CurLevel m_C_LevelShow;
    	public FairyGUI.GImage m_n23;
    	public FairyGUI.GImage m_n26;
    	public FairyGUI.GImage m_n45;
    	public FairyGUI.GImage m_n46;
    	public FairyGUI.GImage m_n47;
    	public FairyGUI.GImage m_n48;
    	public FairyGUI.GImage m_n43;
    	public FairyGUI.GImage m_n44;
    	public FairyGUI.GImage m_n34;
    	public FairyGUI.GImage m_n33;
    	public FairyGUI.GTextField m_Text_HP;
    	public FairyGUI.GImage m_n22;
    	public FairyGUI.GList m_List_BossHp;
    	public FairyGUI.GImage m_n32;
    	public FairyGUI.GTextField m_Text_Des;
    	public FairyGUI.Transition m_Show;
    	public FairyGUI.Transition m_Idle;
    	public FairyGUI.Transition m_UpToOver;
    	public FairyGUI.Transition m_OverToUp;
    	
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // The base call must precede the lookups, because it creates the children and
            // transitions they index.
            base.ConstructFromXML(xml);
            
            m_n30 = (FairyGUI.GImage)GetChildAt(0);
            m_n24 = (FairyGUI.GImage)GetChildAt(1);
            m_n28 = (FairyGUI.GImage)GetChildAt(2);
            m_n27 = (FairyGUI.GImage)GetChildAt(3);
            // Child 4 must be created as UI_C_Elite_07_CurLevel for this cast to succeed; its
            // controller is then reachable as m_C_LevelShow.m_Level.
            m_C_LevelShow = (UI_C_Elite_07_CurLevel)GetChildAt(4);
            m_n23 = (FairyGUI.GImage)GetChildAt(5);
            m_n26 = (FairyGUI.GImage)GetChildAt(6);
            m_n45 = (FairyGUI.GImage)GetChildAt(7);
            m_n46 = (FairyGUI.GImage)GetChildAt(8);
            m_n47 = (FairyGUI.GImage)GetChildAt(9);
            m_n48 = (FairyGUI.GImage)GetChildAt(10);
            m_n43 = (FairyGUI.GImage)GetChildAt(11);
            m_n44 = (FairyGUI.GImage)GetChildAt(12);
            m_n34 = (FairyGUI.GImage)GetChildAt(13);
            m_n33 = (FairyGUI.GImage)GetChildAt(14);
            // The two text fields are not adjacent: m_Text_HP is child 15 and m_Text_Des is child
            // 19, with images and the list between them.
            m_Text_HP = (FairyGUI.GTextField)GetChildAt(15);
            m_n22 = (FairyGUI.GImage)GetChildAt(16);
            // Index 17 is cast to GList; this class binds the list but adds no items to it.
            m_List_BossHp = (FairyGUI.GList)GetChildAt(17);
            m_n32 = (FairyGUI.GImage)GetChildAt(18);
            m_Text_Des = (FairyGUI.GTextField)GetChildAt(19);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
            // m_UpToOver and m_OverToUp are transitions 2 and 3. Transitions are fetched without a
            // cast, so swapping them in the package would bind each name to the opposite animation
            // with no error.
            m_UpToOver = GetTransitionAt(2);
            m_OverToUp = GetTransitionAt(3);
        }
    }
}
