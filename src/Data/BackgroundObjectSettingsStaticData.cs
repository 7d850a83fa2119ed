/*
 * Inspector asset with per-background object settings: delays, speed, count, layout, opacity, and
 * border zones with their overlap flag.
 */
using UnityEngine;

namespace Data
{
    [CreateAssetMenu(menuName = "StaticData/new CloudSettingsStaticData", fileName = "CloudSettingsStaticData")]
    public class BackgroundObjectSettingsStaticData : ScriptableObject
    {
        public BackgroundVariants BackgroundVariant;
        public BackgroundObjectsVariants BackgroundObjectsVariants;
        public float CloudStartActivationDelay;
        public float CloudActivationDelay;
        public float CloudSpeed;
        public int CloudsAmount;
        public int Layout;
        /// <summary>
        /// Range only limits values edited in the Inspector. Values set from code are not checked.
        /// </summary>
        [Range(0, 1)]
        public float CloudOpacity;
        [Range(-0.2f, 1.2f)]
        public float LowerBorderZone;
        [Range(-0.2f, 1.2f)]
        public float HigherBorderZone;
        public bool CanOverLap;
    }
}
