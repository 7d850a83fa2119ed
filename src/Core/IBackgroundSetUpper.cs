/*
 * Contract with a single parameterless call that sets up the background objects.
 */
namespace Core
{
    public interface IBackgroundSetUpper
    {
        void SetUpObjects();
    }
}
