using UnityEngine;

namespace Data
{
    /// <summary>
    /// Inspector asset pairing a dock name with its sprite, read through IOneSpriteData's name and
    /// sprite getters.
    /// </summary>
    [CreateAssetMenu(menuName = "StaticData/Sprites/new DockSpriteStaticData", fileName = "DockSpriteStaticData")]
    public class DockSpriteStaticData : ScriptableObject, IOneSpriteData
    {
        public string DockName;
        public Sprite DockSprite;

        public string GetSpriteName => DockName;

        public Sprite GetSprite => DockSprite;
    }
}
