using UnityEngine;

namespace Data
{
    /// <summary>
    /// Asset pairing an artifact image name with its sprite, loaded into the NFT sprites by name.
    /// </summary>
    [CreateAssetMenu(menuName = "StaticData/Sprites/new ArtifactImageStaticData", fileName = "ArtifactImageStaticData")]
    public class ArtifactImageStaticData : ScriptableObject, IOneSpriteData
    {
        public string ArtifactName;
        public Sprite ArtifactSprite;

        public string GetSpriteName => ArtifactName;

        public Sprite GetSprite => ArtifactSprite;
    }
}
