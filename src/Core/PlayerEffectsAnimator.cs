/*
 * Fires one-shot effect triggers on the player's Animator for dock heal, in-game heal and acid
 * hit. It also picks a mode-change trigger from a mode name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Core
{
    public class PlayerEffectsAnimator
    {
        private Animator _animator;

        /// <summary>
        /// Hashed once per instance. The names must match the controller's trigger parameters.
        /// </summary>
        private readonly int DOCK_HEAL = Animator.StringToHash("DockHeal");
        private readonly int GAME_HEAL = Animator.StringToHash("GameHeal");
        private readonly int EXPL_MODE = Animator.StringToHash("ExplMode");
        private readonly int AGRO_MODE = Animator.StringToHash("AgroMode");
        private readonly int HIDE_MODE = Animator.StringToHash("HideMode");
        private readonly int ACID_HIT = Animator.StringToHash("AcidHit");
        private Dictionary<string, int> _modeAnimations;

        public PlayerEffectsAnimator(Animator animator)
        {
            // Keys are the GameConstants mode strings and values are hashed trigger names, so
            // adding a mode needs an entry here and a matching trigger in the controller.
            _modeAnimations = new Dictionary<string, int>()
            {
                { GameConstants.EXPL_MODE, Animator.StringToHash("ExplMode") },
                { GameConstants.AGRO_MODE, Animator.StringToHash("AgroMode") },
                { GameConstants.HIDE_MODE, Animator.StringToHash("HideMode") }
            };
            _animator = animator;
        }

        public void PlayDockHeal()
        {
            _animator.SetTrigger(DOCK_HEAL);
        }

        public void PlayGameHeal()
        {
            _animator.SetTrigger(GAME_HEAL);
        }

        public void PlayAcidHit()
        {
            _animator.SetTrigger(ACID_HIT);
        }

        public void PlayChangeMode(string mode)
        {
            // A mode string outside the three keys throws KeyNotFoundException.
            _animator.SetTrigger(_modeAnimations[mode]);
        }
    }
}
