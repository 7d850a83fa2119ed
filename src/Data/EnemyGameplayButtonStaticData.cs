/*
 * Enemy gameplay button asset: the EnemyGameplayButtonsVariants value is visible as Variant only
 * through IStaticData, while Prefab is public.
 */
using System;
using UnityEngine;

namespace Data
{
    [CreateAssetMenu(menuName = "StaticData/new EnemyGameplayButton", fileName = "GameplayButton")]
    public class EnemyGameplayButtonStaticData : ScriptableObject, IStaticData
    {
        public EnemyGameplayButtonsVariants ButtonVariant;
        public GameObject ButtonPrefab;

        public GameObject Prefab => ButtonPrefab;

        Enum IStaticData.Variant => ButtonVariant;
    }
}
