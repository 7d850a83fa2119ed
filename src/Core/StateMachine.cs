/*
 * Keeps the initializer's Type-keyed states. ChangeState exits the current one, records it as
 * previous and enters the new one, and UseStateUpdate forwards updates to the current state.
 */
using System;
using System.Collections.Generic;

namespace Core
{
    public class StateMachine
    {
        private Dictionary<Type, AState> _states;
        private AState _currentState;
        private AState _previousState;
        private readonly IStateInitializer _stateInitializer;

        public void SetStateInitializer(IStateInitializer stateInitializer) => _states = stateInitializer.Initialize();

        public void ChangeState(Type stateType)
        {
            _currentState?.Exit();
            _previousState = _currentState;
            // A type missing from the map throws KeyNotFoundException after the old state has
            // already exited.
            _currentState = _states[stateType];
            _currentState?.Enter();
        }

        public void UseStateUpdate()
        {
            _currentState.Update();
        }

        public AState GetState() => _currentState;
        public AState GetPreviousState() => _previousState;
    }
}
