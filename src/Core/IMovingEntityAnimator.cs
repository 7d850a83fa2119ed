/*
 * Plays the idle animation, with a flag that says whether the entity is moving.
 */
namespace Core
{
    public interface IMovingEntityAnimator
    {
        void PlayIdle(bool moving);
    }
}
