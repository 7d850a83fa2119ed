/*
 * ScriptableObject asset, made from the StaticData asset menu, that pairs one
 * CommandButtonVariants value with its button prefab and exposes both through IStaticData's
 * Variant and Prefab.
 */
using System;
using Core;
using UnityEngine;

namespace Data
{
    [CreateAssetMenu(menuName = "StaticData/new CommandButtonStaticData", fileName = "CommandButtonStaticData")]
    public class CommandButtonStaticData : ScriptableObject, IStaticData
    {
        public CommandButtonVariants CommandButtonVariant;

        public GameObject CommandButtonPrefab;

        public Enum Variant
        {
            get => CommandButtonVariant;
        }

        public GameObject Prefab => CommandButtonPrefab;
    }
}
