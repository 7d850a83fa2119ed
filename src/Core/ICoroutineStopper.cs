/*
 * Matches the signature of MonoBehaviour.StopCoroutine(Coroutine), so any MonoBehaviour already
 * fits this contract.
 */
using UnityEngine;

namespace Core
{
    public interface ICoroutineStopper
    {
        void StopCoroutine(Coroutine coroutine);
    }
}
