/*
 * Contract with one parameterless call that sets up the profile.
 */
namespace Core
{
    public interface IProfileSetUpper
    {
        void SetUpProfile();
    }
}
