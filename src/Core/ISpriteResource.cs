/*
 * Name-keyed sprite store: it loads a sprite under a name and returns it by that name.
 */
using UnityEngine;

namespace Core
{
    public interface ISpriteResource
    {
        Sprite GetSprites(string name);
        void LoadSprite(string name, Sprite sprite);
    }
}
