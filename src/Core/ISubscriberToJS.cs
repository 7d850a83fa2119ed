/*
 * Paired calls that subscribe and unsubscribe all JavaScript actions.
 */
namespace Core
{
    public interface ISubscriberToJS
    {
        void SubscribeAllActions();
        void UnSubscribeAllActions();
    }
}
