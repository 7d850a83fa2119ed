/*
 * Translates zone type strings into state machine transitions through a fixed name-to-state table.
 */
using System;
using System.Collections.Generic;

namespace Core
{
    public class StateChanger : IChangeState
    {
        private bool _isEnemiesLoaded;
        private Dictionary<string, Type> _states;
        private StateMachine _stateMachine;

        public StateChanger(StateMachine stateMachine)
        {
            _states = new Dictionary<string, Type>
        {
            { "dock", typeof(GameDockState) },
            { "expl", typeof(NavigateFrontState) },
            { "rtrn", typeof(NavigateBackState) },
            { "batl", typeof(GameBattleState) },
            { "dead", typeof(GameDeathState) },
            { "restart", typeof(RestartState) },
            { "login", typeof(LoginState) }
        };
            _stateMachine = stateMachine; 
        }

        public void ChangeStateByType(string zoneTypes)
        {
            // A battle zone passes through BattlePrepareState first, so two state changes happen
            // in order: prepare, then GameBattleState.
            if (zoneTypes == "batl")
            {
                _stateMachine.ChangeState(typeof(BattlePrepareState));
            }

            // An unknown zone string throws KeyNotFoundException from the dictionary indexer.
            _stateMachine.ChangeState(_states[zoneTypes]);
        }
    }
}
