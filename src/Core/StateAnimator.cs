/*
 * Fires the Metior trigger on the given Animator. The name is passed as a string and must match
 * the controller's trigger.
 */
using Unity.VectorGraphics;
using UnityEngine;

namespace Core
{
    public class StateAnimator
    {
        private Animator _animator;
        private readonly string METIOR = "Metior";

        public StateAnimator(Animator animator)
        {
            _animator = animator;
        }

        public void PlayMetiorTrigger()
        {
            _animator.SetTrigger(METIOR);
        }
    }
}
