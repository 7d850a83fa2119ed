/*
 * ScriptableObject under the RequestButtons asset menu that holds an EnemyRequestButtonVariants
 * value and its prefab. Variant boxes the enum value as System.Enum for IStaticData callers.
 */
using System;
using Core;
using UnityEngine;

namespace Data
{
    [CreateAssetMenu(menuName = "StaticData/RequestButtons/new EnemyRequestButtonStaticData", fileName = "RequestButtonStaticData")]
    public class EnemyRequestButtonStaticData : ScriptableObject, IStaticData
    {
        public EnemyRequestButtonVariants RequestButtonVariant;

        public GameObject RequestButtonPrefab;

        public Enum Variant
        {
            get => RequestButtonVariant;
        }

        public GameObject Prefab => RequestButtonPrefab;
    }
}
