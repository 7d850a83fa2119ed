/*
 * Contract with one call that unsubscribes the implementer from an action.
 */
namespace Core
{
    public interface IJsonRealization
    {
        void UnsubscribeFromAction();
    }
}
