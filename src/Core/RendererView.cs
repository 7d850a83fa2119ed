/*
 * Wraps an inspector-assigned SpriteRenderer behind IRendererView, with a setter that lets code
 * swap it.
 */
namespace Core
{
    using UnityEngine;

    public class RendererView: MonoBehaviour, IRendererView
    {
        [SerializeField]
        private SpriteRenderer _renderer;

        public SpriteRenderer Renderer
        {
            get => _renderer;
            set => _renderer = value;
        }
    }
    
}
