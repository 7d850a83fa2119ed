/*
 * Checks that StateChanger turns zone codes into state changes on a StateMachine. The machine is
 * filled by an initializer with recording states that log every enter and exit into one shared
 * list, so the order of transitions can be asserted.
 */
using System;
using System.Collections.Generic;
using Core;
using Xunit;

namespace Tests
{
    public class StateChangerTests
    {
        /// <summary>
        /// Logs "enter" or "exit" with the state's name into the shared list.
        /// </summary>
        private class Recording : AState
        {
            private readonly string _name;
            private readonly List<string> _log;
            public Recording(string name, List<string> log) { _name = name; _log = log; }
            public override void Enter() => _log.Add("enter " + _name);
            public override void Exit() => _log.Add("exit " + _name);
        }

        private class Initializer : IStateInitializer
        {
            private readonly List<string> _log;
            public Initializer(List<string> log) => _log = log;
            /// <summary>
            /// Registers one Recording per state type, keyed by that type and named after it.
            /// </summary>
            public Dictionary<Type, AState> Initialize()
            {
                var states = new Dictionary<Type, AState>();
                foreach (var type in new[] { typeof(GameDockState), typeof(BattlePrepareState), typeof(GameBattleState), typeof(LoginState) })
                    states[type] = new Recording(type.Name, _log);
                return states;
            }
        }

        [Fact]
        public void BattleZonePassesThroughBattlePrepareAndUnknownZoneThrows()
        {
            var log = new List<string>();
            var machine = new StateMachine();
            machine.SetStateInitializer(new Initializer(log));
            var changer = new StateChanger(machine);

            changer.ChangeStateByType("dock");
            changer.ChangeStateByType("batl");

            // From the dock, "batl" logs exit dock, enter prepare, exit prepare, enter battle, so
            // the changer passes through BattlePrepareState.
            Assert.Equal(new[] { "enter GameDockState", "exit GameDockState", "enter BattlePrepareState",
                "exit BattlePrepareState", "enter GameBattleState" }, log);
            // An unmapped code such as "sea" throws instead of being ignored.
            Assert.Throws<KeyNotFoundException>(() => changer.ChangeStateByType("sea"));
        }
    }
}
