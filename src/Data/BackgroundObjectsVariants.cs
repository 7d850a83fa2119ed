/*
 * Serializable kinds of background object; IBackgroundSpriteData uses these as keys for its arrays
 * of moveable sprites.
 */
using System;

namespace Data
{
    [Serializable]
    public enum BackgroundObjectsVariants
    {
        BIG_CLOUD,
        MEDIUM_CLOUD,
        SMALL_CLOUD,
        HAZES,
        BACKGROUND,
        STARS,
        MAIL_STONE,
        BIG_MAIL_STONE
    }
}
