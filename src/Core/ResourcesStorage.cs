/*
 * Central container of game resources: sprite sets, game data, artifact info, background models,
 * movers and position setters, per-background object settings, animator overrides and NFT slot
 * models keyed by string. Every collection is created together with the storage, so readers get
 * empty dictionaries rather than null. The getters return the live instances, so all callers read
 * and add to the same maps. The asset resources map is filled in the constructor with one
 * ObjectsAssetsResources per variant enum type, so a resource holder is found by the enum type of
 * its variant.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Data;
using Models;
using UnityEngine;

namespace Core
{
    public class ResourcesStorage
    {
        public SpritesResource SpritesResource
        {
            get { return _spritesResource; }
        }

        public BackgroundSpriteResources BackgroundSpriteResources
        {
            get { return _backgroundSpriteResources; }
        }

        public GameData GameData
        {
            get { return _gameData;}
        }

        public Dictionary<Type, AAssetsResources> AssetsResourceses
        {
            get { return _assetsResourceses; }
        }

        public Dictionary<BackgroundVariants, Dictionary<BackgroundObjectsVariants, BackgroundObjectSettingsStaticData>> BackgroundObjectSettingsStaticDatas
        {
            get { return _backgroundObjectSettingsStaticDatas; }
        }

        public Dictionary<BackgroundVariants, BackgroundObjectsModel> BackgroundObjectsModel
        {
            get { return _backgroundObjectsModel; }
        }

        public Dictionary<BackgroundVariants, BackgroundMover> BackgroundMovers
        {
            get { return _backgroundMovers; }
        }

        public Dictionary<BackgroundVariants, BackgroundObjectsPositionSetter> BackgroundObjectsPositionSetters
        {
            get { return _backgroundObjectsPositionSetters; }
        }

        public ArtifactsInfoStorage ArtefactsInfoStorage
        {
            get { return _artefactsInfoStorage; }
        }
        /// <summary>
        /// Unlike the other collections, this one can be replaced. The setter swaps in a new
        /// dictionary, so references taken earlier still point at the old one.
        /// </summary>
        public Dictionary<string, NFTSlotsModel> NFTLevels
        {
            get { return _levels; }
            set { _levels = value; }
        }
        /// <summary>
        /// Keys are typed as Enum, so values from different enum types can share this map. Enum
        /// equality compares type as well as value, so two enums with the same number stay separate
        /// keys.
        /// </summary>
        public Dictionary<Enum, AnimatorOverrideController> OverridedControllers
        {
            get { return overridedControllers; }
        }
        
        private readonly SpritesResource _spritesResource = new SpritesResource();
        private readonly BackgroundSpriteResources _backgroundSpriteResources = new BackgroundSpriteResources();
        private readonly GameData _gameData = new GameData();
        private readonly Dictionary<BackgroundVariants, BackgroundObjectsModel> _backgroundObjectsModel = new Dictionary<BackgroundVariants, BackgroundObjectsModel>();
        private readonly Dictionary<BackgroundVariants, BackgroundMover> _backgroundMovers = new Dictionary<BackgroundVariants, BackgroundMover>();
        private readonly Dictionary<BackgroundVariants, BackgroundObjectsPositionSetter> _backgroundObjectsPositionSetters = new Dictionary<BackgroundVariants, BackgroundObjectsPositionSetter>();
        private readonly Dictionary<BackgroundVariants, Dictionary<BackgroundObjectsVariants, BackgroundObjectSettingsStaticData>> _backgroundObjectSettingsStaticDatas = new Dictionary<BackgroundVariants, Dictionary<BackgroundObjectsVariants, BackgroundObjectSettingsStaticData>>();
        private readonly ArtifactsInfoStorage _artefactsInfoStorage = new ArtifactsInfoStorage();
        /// <summary>
        /// Public field backing NFTLevels, so writes through either one reach the same dictionary
        /// until the setter replaces it.
        /// </summary>
        public Dictionary<string, NFTSlotsModel> _levels = new Dictionary<string, NFTSlotsModel>();
        private readonly Dictionary<Enum, AnimatorOverrideController> overridedControllers = new Dictionary<Enum, AnimatorOverrideController>();
        /// <summary>
        /// Assigned only in the constructor. Keys are the variant enum types themselves, for
        /// example typeof(UIPanelVariants).
        /// </summary>
        private Dictionary<Type, AAssetsResources> _assetsResourceses;

        public ResourcesStorage()
        {
            // Each variant type gets its own ObjectsAssetsResources instance. Reading a type not
            // listed here with the indexer throws KeyNotFoundException.
            _assetsResourceses = new Dictionary<Type, AAssetsResources>()
            {
                {typeof(ObjectVariants), new ObjectsAssetsResources()},
                {typeof(UIPanelVariants), new ObjectsAssetsResources()},
                {typeof(UIWindowPanelVariants), new ObjectsAssetsResources()},
                {typeof(CommandButtonVariants), new ObjectsAssetsResources()},
                {typeof(RequestButtonVariants), new ObjectsAssetsResources()},
                {typeof(PlayerRequestButtonVariants), new ObjectsAssetsResources()},
                {typeof(EnemyRequestButtonVariants), new ObjectsAssetsResources()},
                {typeof(ArtifactRequestButtonVariants), new ObjectsAssetsResources()},
                {typeof(PlayerGameplayButtonsVariants), new ObjectsAssetsResources()},
                {typeof(EnemyGameplayButtonsVariants), new ObjectsAssetsResources()},
                {typeof(BackgroundVariants), new ObjectsAssetsResources()},
                {typeof(UIButtonVariants), new ObjectsAssetsResources()},
                {typeof(DockGameplayButtonsVariants), new ObjectsAssetsResources()},
            };
        }
    }
}
