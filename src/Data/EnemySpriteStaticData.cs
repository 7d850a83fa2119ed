using UnityEngine;

namespace Data
{
    /// <summary>
    /// Inspector asset pairing an enemy name with its sprite, read through IOneSpriteData's name
    /// and sprite getters.
    /// </summary>
    [CreateAssetMenu(menuName = "StaticData/Sprites/new EnemySpriteStaticData", fileName = "EnemySpriteStaticData")]
    public class EnemySpriteStaticData : ScriptableObject, IOneSpriteData
    {
        public string EnemyName;
        public Sprite EnemySprite;

        public string GetSpriteName => EnemyName;

        public Sprite GetSprite => EnemySprite;
    }
}
