/*
 * Inspector asset pairing a string name with a command sprite, both exposed through
 * IOneSpriteData's getters.
 */
using UnityEngine;

namespace Data
{
    [CreateAssetMenu(menuName = "StaticData/Sprites/new CommandSpriteStaticData", fileName = "CommandSpriteStaticData")]
    public class CommandSpriteStaticData : ScriptableObject, IOneSpriteData
    {
        public string CommandSpriteName;
        public Sprite CommandSprite;

        public Sprite GetSprite => CommandSprite;

        public string GetSpriteName => CommandSpriteName;
    }
}
