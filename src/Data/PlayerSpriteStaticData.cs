/*
 * Inspector asset pairing an int player sprite id with its sprite. It implements no interface, and
 * its name getter returns the int.
 */
using UnityEngine;

namespace Data
{
    [CreateAssetMenu(menuName = "StaticData/Sprites/new PlayerSpriteStaticData", fileName = "PlayerSpriteStaticData")]
    public class PlayerSpriteStaticData : ScriptableObject
    {
        public int PlayerSpriteId;
        public Sprite PlayerSprite;

        public int GetSpriteName => PlayerSpriteId;

        public Sprite GetSprite => PlayerSprite;
    }
}
