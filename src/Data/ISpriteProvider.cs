/*
 * Supplies sprites: PVE ones looked up by a type string, PVP ones by integer level.
 */
using System;
using UnityEngine;

namespace Data
{
    public interface ISpriteProvider
    {
        Sprite GetPVESprite(String type);
        Sprite GetPVPSprite(int level);
    }
}
