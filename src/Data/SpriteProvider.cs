/*
 * Answers sprite lookups from the two dictionaries of a SpritesResource, by name for PVE sprites
 * and by level for PVP sprites, and returns null for any key not loaded.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Data
{
    public class SpriteProvider: ISpriteProvider
    {
        private Dictionary<string, Sprite> _sprites;
        private Dictionary<int, Sprite> _playerSprites;
        /// <summary>
        /// Stores references to the resource's own dictionaries, so sprites loaded into the
        /// resource later are visible here too.
        /// </summary>
        public SpriteProvider(SpritesResource resource)
        {
            _sprites = resource.Sprites;
            _playerSprites = resource.PlayerSprites;
        }

        public Sprite GetPVESprite(string type)
        {
            if( !_sprites.ContainsKey(type)) { return null; }
            return _sprites[type];
        }
        public Sprite GetPVPSprite(int level)
        {
            if (!_playerSprites.ContainsKey(level)) { return null; }
            return _playerSprites[level];
        }

    }
}
