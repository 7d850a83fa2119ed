/*
 * Creates or returns a subscriber that handles JavaScript action subscriptions.
 */
using UnityEngine;

namespace Core
{    
    public interface ISetUpSubscriber
    {
        ISubscriberToJS SetUpSubscriberToJs();
    }
}
