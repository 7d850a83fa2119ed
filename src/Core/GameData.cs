/*
 * Defines the client's shared game state holder and two sprite stores. GameData carries player and
 * enemy combat stats, login and connection values, and display settings as mutable members with
 * defaults. BackgroundSpriteResources keys background sprite sets by enum value, and
 * SpriteResources caches sprites by name.
 */
namespace Core
{
    using System;
    using System.Collections.Generic;
    using Data;
    using global::Core;
    using Models;
    using UnityEngine;

    public class GameData
    {
        public float FontSize { get => fontSize; set => fontSize = value; }

        public string Mode { get; set; }
        public string GameUrl { get; set; }

        public int EnemyMaxHP;
        public int EnemyHP;
        public int PreviousEnemyHP;
        public int EnemyMaxDef;
        public int EnemyDef;
        public int PreviousEnemyDef;

        public string Zone;
     
        public int Resources;
 
        public int PlayerPower { get; set; }

        public int Piastrs { get => piastrs; set => piastrs = value; }

        public int PlayerId { get; set; }
        public string WSUrl;

        public int PlayerMaxHP;
        public int PlayerHP;
        public int PreviousPlayerHP;
        public int PlayerMaxDef;
        public int PlayerDef;
        public int PreviousPlayerDef;

        /// <summary>
        /// Initialized to a new RepairModel, so reads before any assignment return an object rather
        /// than null.
        /// </summary>
        public RepairModel RepairCost {get; set; } = new RepairModel();

        public int PlayerMaxLevel { get; set; }
        public int PlayerMaxRes;
        public int FleeChance;
        public int Hop;

        public string Login;

        public string Password;
        public int Tick;

        public string Version;
        public string PlayerName;

        /// <summary>
        /// Defaults to an empty array, so reading its length before skins arrive gives zero instead
        /// of failing on null.
        /// </summary>
        public int[] PlayerSkinIds = new int[] { };
        public int PlayerCurrentLevel = GameConstants.NUMBER_BASE_VALUE;


        public BackgroundVariants BackgroundVariant = Data.BackgroundVariants.DEFAULT;

        private float fontSize = 14;

        private int piastrs;
    }

    public class BackgroundSpriteResources
    {
        /// <summary>
        /// Keys are boxed enum values. Two keys from different enum types stay distinct even with
        /// equal underlying numbers, because enum equality also compares type.
        /// </summary>
        public Dictionary<Enum, IBackgroundSpriteData> Sprites = new Dictionary<Enum, IBackgroundSpriteData>();
    }

    public class SpriteResources : ISpriteResource
    {
        private Dictionary<string, Sprite> _sprites = new Dictionary<string, Sprite>();
        /// <summary>
        /// Returns null for an unknown name instead of throwing; a null name throws from the
        /// dictionary.
        /// </summary>
        public Sprite GetSprites(string name)
        {
            if (!_sprites.ContainsKey(name))
            {
                return null;
            }

            return _sprites[name];
        }

        /// <summary>
        /// Adds a new name or overwrites the existing entry, so the last sprite loaded under a name
        /// wins.
        /// </summary>
        public void LoadSprite(string name, Sprite sprite)
        {
            if (!_sprites.ContainsKey(name))
            {
                _sprites.Add(name, sprite);
            }
            else
            {
                _sprites[name] = sprite;
            }
        }
    }

    
}
