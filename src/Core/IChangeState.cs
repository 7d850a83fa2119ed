/*
 * Switches state according to a zone type that is passed as a string.
 */
namespace Core
{
    public interface IChangeState
    {
        void ChangeStateByType(string zoneTypes);
    }
}
