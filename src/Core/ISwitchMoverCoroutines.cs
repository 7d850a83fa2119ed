/*
 * Starts activating movers, and stops the movers' coroutines.
 */
namespace Core
{    
    public interface ISwitchMoverCoroutines
    {
        void StartActivatingMovers();
        
        void StopMoversCoroutines();
    }
}
