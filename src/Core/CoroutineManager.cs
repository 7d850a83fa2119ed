/*
 * Runs and stops coroutines on this component through the runner and stopper interfaces, so their
 * lifetime is tied to its GameObject. It also holds two coroutine handles that other code can
 * store and stop later.
 */
using System.Collections;
using UnityEngine;

namespace Core
{
    public class CoroutineManager : MonoBehaviour, ICoroutineRunner, ICoroutineStopper
    {
        public Coroutine GameCycleCoroutione { get; set; }
        public Coroutine GameEnterPoblemCoroutione { get; set; }

        Coroutine ICoroutineRunner.StartCoroutine(IEnumerator coroutine)
        {
            return base.StartCoroutine(coroutine);
        }

        void ICoroutineStopper.StopCoroutine(Coroutine coroutine)
        {
            base.StopCoroutine(coroutine);
        }
    }
}
