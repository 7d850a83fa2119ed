/*
 * Base game state whose Enter, Update and Exit do nothing unless a subclass overrides them.
 */
using UnityEngine;

namespace Core
{
    public abstract class AState
    {
        public virtual void Enter()
        { }

        public virtual void Update()
        { }

        public virtual void Exit()
        { }
    }
}
