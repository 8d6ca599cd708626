/*
 * Exposes the logic component's fsm, cast to BattleUIFSM, for callers.
 */
using Utility.GeneralObject;
using Pelrero.Gameplay;

namespace Pelrero.Gameplay
{
    public class C_UIFSMLogic : C_BaseFSMLogic<C_UIFSMLogic, BattleUIFSM>
    {
        public BattleUIFSM FSM => ( BattleUIFSM )fsm;
    }

}
