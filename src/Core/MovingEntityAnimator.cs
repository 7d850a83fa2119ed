/*
 * Sets the Idle bool on the Animator to the value of moving, exactly as passed and without
 * inverting it.
 */
using Unity.VectorGraphics;
using UnityEngine;

namespace Core
{
    public class MovingEntityAnimator : IMovingEntityAnimator
    {
        private Animator _animator;
        private readonly string IDLE = "Idle";

        public MovingEntityAnimator(Animator animator)
        {
            _animator = animator;
        }

        public void PlayIdle(bool moving)
        {
            _animator.SetBool(IDLE, moving);
        }
    }
}
