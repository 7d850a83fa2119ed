/*
 * Asset holding a PlayerGameplayButtonsVariants value and its prefab. The explicit
 * IStaticData.Variant boxes that value, and Prefab returns ButtonPrefab directly.
 */
using System;
using UnityEngine;

namespace Data
{
    [CreateAssetMenu(menuName = "StaticData/new PlayerGameplayButton", fileName = "GameplayButton")]
    public class PlayerGameplayButtonStaticData : ScriptableObject, IStaticData
    {
        public PlayerGameplayButtonsVariants ButtonVariant;
        public GameObject ButtonPrefab;

        public GameObject Prefab => ButtonPrefab;

        Enum IStaticData.Variant => ButtonVariant;
    }
}
