/*
 * Starts a UI timer that is configured from a request model.
 */
using Models;

namespace Core
{
    public interface IStartUITimer
    {
        void StartTimer(RequestModel requestModel);
    } 
}
