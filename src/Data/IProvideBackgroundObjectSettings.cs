/*
 * Returns static settings for a pair of background variant and background object variant.
 */
using UnityEngine;

namespace Data
{
    public interface IProvideBackgroundObjectSettings
    {
        BackgroundObjectSettingsStaticData GetSettings(BackgroundVariants backgroundVariant, BackgroundObjectsVariants variants);
    }
}
