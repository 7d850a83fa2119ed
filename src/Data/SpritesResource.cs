/*
 * Container for loaded sprites: a string-keyed map, int-keyed player sprites and card frames, and
 * three ISpriteResource sets. The constructor creates each collection empty, so callers can add to
 * them without null checks.
 */
using Core;
using System.Collections.Generic;
using UnityEngine;

namespace Data
{
    public class SpritesResource
    {
        public Dictionary<string, Sprite> Sprites;
        public Dictionary<int, Sprite> PlayerSprites;
        public ISpriteResource NFTSprites;
        public Dictionary<int, Sprite> CardFrames;
        public ISpriteResource Artifacts;
        public ISpriteResource Capitans;

        public SpritesResource()
        {
            Sprites = new Dictionary<string, Sprite>();
            PlayerSprites = new Dictionary<int, Sprite>();
            NFTSprites = new SpriteResources();
            CardFrames = new Dictionary<int, Sprite>();
            Artifacts = new SpriteResources();
            Capitans = new SpriteResources();
        }
    }
}
