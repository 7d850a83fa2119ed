using UnityEngine;

namespace Data
{
    /// <summary>
    /// Keyed by an int id rather than a name, so it does not implement IOneSpriteData.
    /// </summary>
    [CreateAssetMenu(menuName = "StaticData/new CardSpriteStaticData", fileName = "CardSpriteStaticData")]
    public class CardSpriteStaticData : ScriptableObject
    {
        public int CardName;
        public Sprite CardSprite;

        public int GetSpriteName => CardName;

        public Sprite GetSprite => CardSprite;
    }
}
