/*
 * Exposes a read-write SpriteRenderer, so callers can swap the renderer a view uses.
 */
using UnityEngine;

namespace Core
{    
    public interface IRendererView
    {
        public SpriteRenderer Renderer { get; set; }
    }
}
