/*
 * Runs a clickable coin: each time it is enabled it gets a random physics impulse, and a click
 * plays a pick-up animation and then disables the object after a timer. Disabling moves it back to
 * the start transform, so the next enable launches it again from there. Start builds the Timer,
 * with this object as its coroutine runner, and the CoinAnimator, then subscribes the click
 * handler. Until Start has run, ClickOnCoin invokes nothing.
 */
using System;
using UnityEngine;

namespace Core
{
    public class ClickableCoin : MonoBehaviour, ICoroutineRunner
    {
        [SerializeField] private Animator animator;
        [SerializeField] private Rigidbody2D rigidbody2D;
        [SerializeField] private Transform startPosition;
        [SerializeField] private SpriteRenderer spriteRenderer;
        [SerializeField] private Color hoverColor;
        [SerializeField] private float impulsePower;

        public Action OnCoinClick { get; set; }

        private CoinAnimator _coinAnimator;
        private Timer _timer;

        private void Start()
        {
            _timer = new Timer(this);
            _coinAnimator = new CoinAnimator(animator);
            // The handler is added with +=, so anything a caller adds to OnCoinClick runs as well.
            OnCoinClick += (() =>
            {
                _coinAnimator.PlayPickUp();
                // The object is disabled only when the timer runs out, so the pick-up animation
                // has time to play.
                _timer.StartTimerWithAction(1, () =>
                {
                    gameObject.SetActive(false);
                });
            });
        }

        private void OnEnable()
        {
            // Each axis is drawn on its own from the range -impulsePower to impulsePower; with
            // impulsePower 3 the push can be anything from (-3, -3) to (3, 3).
            rigidbody2D.AddForce(new Vector2(UnityEngine.Random.Range(-impulsePower, impulsePower),
                UnityEngine.Random.Range(-impulsePower, impulsePower)), ForceMode2D.Impulse);
        }

        private void OnDisable()
        {
            // Resetting on disable means every later enable starts from startPosition.
            transform.position = startPosition.position;
        }

        public void ClickOnCoin()
        {
            OnCoinClick?.Invoke();
        }

        public void HoverEntity()
        {
            spriteRenderer.color = hoverColor;
        }

        public void ExitEntityHover()
        {
            // Resets to opaque white, which removes the hover tint whatever colour was set before.
            spriteRenderer.color = new Color(1, 1, 1, 1);
        }
    }
}
