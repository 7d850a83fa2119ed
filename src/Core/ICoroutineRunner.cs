/*
 * Matches the signature of MonoBehaviour.StartCoroutine, so any MonoBehaviour can implement this
 * contract directly.
 */
using System.Collections;
using UnityEngine;

namespace Core
{
    public interface ICoroutineRunner
    {
        Coroutine StartCoroutine(IEnumerator coroutine);
    }
}
