/*
 * Exposes a single sprite together with its name as read-only properties.
 */
using UnityEngine;

namespace Data
{
    public interface IOneSpriteData
    {
        string GetSpriteName { get; }
        Sprite GetSprite { get; }
    }
}
