/*
 * Maps an entity's combat actions (attack, dodge, taking damage, volley shot, flee, death and win)
 * to triggers on the single Animator passed in at construction. Each Play method only sets a
 * trigger. The controller's transitions decide what plays and in what order.
 */
using Unity.VectorGraphics;
using UnityEngine;

namespace Core
{
    public class AttackableEntityAnimator : IAttacableEntityAnimator
    {
        private Animator _animator;
        /// <summary>
        /// Each name is hashed once per instance, so SetTrigger skips string hashing on every call.
        /// The strings must match the controller's trigger names.
        /// </summary>
        private readonly int ATTACK = Animator.StringToHash("Attack");
        private readonly int DODGE = Animator.StringToHash("Dodge");
        private readonly int TAKE_DAMAGE = Animator.StringToHash("TakeDamage");
        private readonly int VOLLEY_SHOT = Animator.StringToHash("VolleyShot");
        private readonly int FLEE = Animator.StringToHash("Flee");
        private readonly int DEATH = Animator.StringToHash("Death");
        private readonly int WIN = Animator.StringToHash("Win");

        public AttackableEntityAnimator(Animator animator)
        {
            _animator = animator;
        }

        public void PlayAttack()
        {
            _animator.SetTrigger(ATTACK);
        }

        public void PlayDodge()
        {
            _animator.SetTrigger(DODGE);
        }

        public void PlayTakeDamage()
        {
            _animator.SetTrigger(TAKE_DAMAGE);
        }

        public void PlayFlee()
        {
            _animator.SetTrigger(FLEE);
        }

        public void PlayDead()
        {
            _animator.SetTrigger(DEATH);
        }

        public void PlayVolleyShot()
        {
            _animator.SetTrigger(VOLLEY_SHOT);
        }

        public void PlayWin()
        {
            _animator.SetTrigger(WIN);
        }
    }
}
