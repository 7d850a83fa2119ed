/*
 * Animator contract that fires separate triggers for an entity appearing and for it departing.
 */
namespace Core
{
    public interface IApperingEntityAnimator
    {
        void PlayAppearTrigger();
        void PlayDepartTrigger();
    }
}
