/*
 * Fires the PickUp trigger on the given Animator. The name is hashed once per instance and must
 * match the controller's trigger.
 */
using Unity.VectorGraphics;
using UnityEngine;

namespace Core
{
    public class CoinAnimator
    {
        private Animator _animator;

        private readonly int PICK_UP = Animator.StringToHash("PickUp");

        public CoinAnimator(Animator animator)
        {
            _animator = animator;
        }

        public void PlayPickUp()
        {
            _animator.SetTrigger(PICK_UP);
        }
    }
}
