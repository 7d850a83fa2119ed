/*
 * Wraps a Unity Animator so callers fire its appear and depart triggers by method instead of by
 * parameter name.
 */
using Unity.VectorGraphics;
using UnityEngine;

namespace Core
{
    public class AppearingEntityAnimator : IApperingEntityAnimator
    {
        private Animator _animator;

        /// <summary>
        /// These names must match trigger parameters in the Animator controller.
        /// </summary>
        private readonly string APPEARING = "Appearing";
        private readonly string DEPART = "Depart";

        public AppearingEntityAnimator(Animator animator)
        {
            _animator = animator;
        }

        public void PlayAppearTrigger()
        {
            _animator.SetTrigger(APPEARING);
        }

        public void PlayDepartTrigger()
        {
            _animator.SetTrigger(DEPART);
        }
    }
}
