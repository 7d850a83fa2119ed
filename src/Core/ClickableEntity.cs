/*
 * Runs a sprite entity that toggles a pressed state when clicked and reports the new state through
 * OnEntityClick. Hover tints it grey only while it is not pressed, and leaving hover always
 * restores white. ChangeEntityBounds moves it back to the position saved in Start and resizes its
 * box collider to fit the current sprite, and SwitchCollider turns clicks on or off.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Core
{
    public class ClickableEntity : MonoBehaviour
    {
        [SerializeField] private EventTrigger entityTrigger;
        [SerializeField] private SpriteRenderer entityRenderer;
        [SerializeField] private BoxCollider2D boxCollider2D;
        /// <summary>
        /// Starts as pressed unless the inspector says otherwise, so the first PressEntity call
        /// sets it to false.
        /// </summary>
        [SerializeField] private bool pressed = true;
        
        public Action<bool> OnEntityClick { get; set; }

        private Vector3 basePosition;
        private const string PARAMETR_NAME = "Tint";
        
        private void Start()
        {
            // Saved once in Start; ChangeEntityBounds snaps back to this position, so it must not
            // be called before Start.
            basePosition = transform.position;
        }
        
        public SpriteRenderer EntityRenderer => entityRenderer;
        
        public bool Pressed {
            get=>pressed;
            set=>pressed=value;
        }

        public void PressEntity()
        {
            // The state flips first, so listeners get the new value: true becomes false and the
            // handler gets false.
            Pressed = !Pressed;
            OnEntityClick?.Invoke(Pressed);
        }
        
        public void HoverEntity()
        {
            // A pressed entity keeps its colour on hover.
            if (!Pressed)
            {
                EntityRenderer.color = new Color(0.8f, 0.8f, 0.8f, 1f);
            }
        }

        public void ExitEntityHover()
        {
            EntityRenderer.color = new Color(1, 1, 1, 1);
        }

        public void ChangeEntityBounds()
        {
            transform.position = basePosition;
            // The collider gets 1.2 times the sprite's bounds, centred; a 2 by 1 sprite gives a
            // 2.4 by 1.2 collider with zero offset.
            var bounds = (Vector2)EntityRenderer.sprite.bounds.size;
            boxCollider2D.size = bounds * 1.2f;
            boxCollider2D.offset = new Vector2(0, 0);
        }

        public void SwitchCollider(bool turnOn)
        {
            boxCollider2D.enabled = turnOn;
        }
    }
}
