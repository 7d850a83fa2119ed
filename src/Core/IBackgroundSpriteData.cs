/*
 * Read-only sprite set for one background variant: the base sprite, the star sprites, and an array
 * of sprites for each moveable object kind, keyed by that kind.
 */
using System.Collections.Generic;
using UnityEngine;
using Data;


namespace Core
{    
    public interface IBackgroundSpriteData
    {
        public BackgroundVariants GetBackgroundVariants { get; }
        
        public Sprite GetBackgroundSprite { get; }

        public Dictionary<BackgroundObjectsVariants, Sprite[]> GetMoveableSprites { get; }

        public Sprite[] GetStars { get; }
    }
}
