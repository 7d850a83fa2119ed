/*
 * Picks a random sprite, drawing it from a given resources storage provider.
 */
using UnityEngine;

namespace Core
{
    public interface IRandomSpriteProvider
    {
       public Sprite GetRandomSprite(IResourcesStorageProvider resourcesStorageProvider);
    }    
}
