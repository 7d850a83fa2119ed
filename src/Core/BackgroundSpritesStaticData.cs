/*
 * Serves one background variant's sprite sets as a Unity asset created from the StaticData/Sprites
 * menu. Consumers read it through IBackgroundSpriteData: the variant tag, base sprite and stars
 * are exposed directly, and the moving object sprites are grouped by kind.
 */
namespace Core
{
    using Data;
    using System.Collections.Generic;
    using UnityEngine;

    [CreateAssetMenu(
        menuName = "StaticData/Sprites/new BackgroundSpritesStaticData",
        fileName = "BackgroundSpritesStaticData")]
    public class BackgroundSpritesStaticData:ScriptableObject, IBackgroundSpriteData
    {
        public BackgroundVariants BackgroundVariants;
        public Sprite BackgroundSprite;
        public Sprite[] Stars;
        public Sprite[] SmallCloudSprite;
        public Sprite[] MediumCloudSprite;
        public Sprite[] BigCloudSprite;
        public Sprite[] Hazes;
        public Sprite[] MileStone;
        public Sprite[] BigMileStone;

        public BackgroundVariants GetBackgroundVariants => BackgroundVariants;
        public Sprite GetBackgroundSprite => BackgroundSprite;
        public Sprite[] GetStars => Stars;
        

        /// <summary>
        /// Builds a fresh dictionary on every read with six keys. Each key maps to the serialized
        /// array itself, not a copy, so edits to a returned array change the asset's data.
        /// </summary>
        public Dictionary<BackgroundObjectsVariants, Sprite[]> GetMoveableSprites =>
            new Dictionary<BackgroundObjectsVariants, Sprite[]>()
            {
                { BackgroundObjectsVariants.SMALL_CLOUD, SmallCloudSprite }, 
                { BackgroundObjectsVariants.MEDIUM_CLOUD, MediumCloudSprite },
                { BackgroundObjectsVariants.BIG_CLOUD, BigCloudSprite },
                { BackgroundObjectsVariants.HAZES, Hazes },
                { BackgroundObjectsVariants.MAIL_STONE, MileStone },
                { BackgroundObjectsVariants.BIG_MAIL_STONE, BigMileStone }
            };
    }
}
