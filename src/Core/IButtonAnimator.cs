/*
 * Button animation contract with paired calls that start and stop a sending animation.
 */
namespace Core
{
    public interface IButtonAnimator
    {
        void PlaySending();
        void PlayStopSending();
    }
}
