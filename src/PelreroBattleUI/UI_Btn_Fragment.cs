/*
 * Declares two empty classes in the battle UI namespace; neither has any members.
 */
namespace PelreroBattleUI
{
    public class UI_Btn_Fragment
    {
    }

    public class UI_C_FragmentItem_Plugin_Neg
    {
    }
}
