/*
 * Asset pairing a DockGameplayButtonsVariants value with its prefab. Variant is implemented
 * explicitly, so it is readable only through an IStaticData reference.
 */
using System;
using UnityEngine;

namespace Data
{
    [CreateAssetMenu(menuName = "StaticData/new DockGameplayButton", fileName = "GameplayButton")]
    public class DockGameplayButtonStaticData : ScriptableObject, IStaticData
    {
        public DockGameplayButtonsVariants ButtonVariant;
        public GameObject ButtonPrefab;

        public GameObject Prefab => ButtonPrefab;

        Enum IStaticData.Variant => ButtonVariant;
    }
}
