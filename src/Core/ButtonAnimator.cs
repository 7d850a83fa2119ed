/*
 * Drives one Animator bool that marks a request in progress. PlaySending sets it and
 * PlayStopSending clears it, so each start needs a matching stop.
 */
using UnityEngine;

namespace Core
{
    public class ButtonAnimator : IButtonAnimator
    {
        private Animator _animator;

        private readonly string SENDING_REQUEST = "Sending";

        public ButtonAnimator(Animator animator)
        {
            _animator = animator;
        }

        public void PlaySending()
        {
            _animator.SetBool(SENDING_REQUEST, true);
        }

        public void PlayStopSending()
        {
            _animator.SetBool(SENDING_REQUEST, false);
        }
    }
}
