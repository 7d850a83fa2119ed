/*
 * Animator contract for a combat entity, with one parameterless play method for each battle action
 * or outcome, such as attack, dodge, volley shot or death.
 */
namespace Core
{
    public interface IAttacableEntityAnimator
    {
        void PlayAttack();
        void PlayDodge();
        void PlayTakeDamage();
        void PlayFlee();
        void PlayDead();
        void PlayVolleyShot();
        void PlayWin();
    }
}
