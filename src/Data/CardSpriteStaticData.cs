using UnityEngine;

namespace Data
{
    /// <summary>
    /// Keyed by an int id; through IOneSpriteData the id is its name.
    /// </summary>
    [CreateAssetMenu(menuName = "StaticData/new CardSpriteStaticData", fileName = "CardSpriteStaticData")]
    public class CardSpriteStaticData : ScriptableObject, IOneSpriteData
    {
        public int CardName;
        public Sprite CardSprite;

        public int GetSpriteName => CardName;

        public Sprite GetSprite => CardSprite;

        string IOneSpriteData.GetSpriteName => CardName.ToString();
    }
}
