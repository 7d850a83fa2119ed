/*
 * Exposes the GameObject that represents a page, as a read-only property.
 */
using UnityEngine;

namespace Core
{    
    public interface IPageView
    {
        public GameObject PageGameObject { get; }
    }
}
