// Stand-in for the engine host's scene (not an engine scene file): the scene objects that hold
// Core.Bootstrap and the objects its fields name, built through the engine stand-in.
using System;
using UnityEngine;

namespace Player
{
    public static class PlayerScene
    {
        // The roots Bootstrap names, the Bootstrap object itself, the sound player, the analytics
        // sender and the camera. Fields left unset are filled by the stand-in's fill rule.
        private const string Scene = @"[
  { ""name"": ""ui"" },
  { ""name"": ""openWindow"" },
  { ""name"": ""background"" },
  { ""name"": ""gameOjects"" },
  { ""name"": ""dockButtons"" },
  { ""name"": ""Main Camera"", ""components"": [ { ""type"": ""UnityEngine.Camera"" } ] },
  { ""name"": ""soundPlayer"", ""components"": [ { ""type"": ""SoundPlayer"", ""fields"": { ""sounds"": [
    { ""Name"": ""GAMEPLAY_MUSIC"", ""AudioClip"": ""music"", ""AudioMixerGroup"": ""Music"", ""IsLoop"": true, ""AudioSource"": { ""name"": ""music"", ""components"": [ { ""type"": ""UnityEngine.AudioSource"" } ] } },
    { ""Name"": ""BUTTON_SOUND"", ""AudioClip"": ""button"", ""AudioMixerGroup"": ""UI"", ""AudioSource"": { ""name"": ""button"", ""components"": [ { ""type"": ""UnityEngine.AudioSource"" } ] } },
    { ""Name"": ""VOLLEY_SHOT"", ""AudioClip"": ""volleyShot"", ""AudioMixerGroup"": ""Effects"", ""AudioSource"": { ""name"": ""volleyShot"", ""components"": [ { ""type"": ""UnityEngine.AudioSource"" } ] } },
    { ""Name"": ""PLAYER_SHOT"", ""AudioClip"": ""playerShot"", ""AudioMixerGroup"": ""Effects"", ""AudioSource"": { ""name"": ""playerShot"", ""components"": [ { ""type"": ""UnityEngine.AudioSource"" } ] } },
    { ""Name"": ""PLAYER_HEAL"", ""AudioClip"": ""playerHeal"", ""AudioMixerGroup"": ""Effects"", ""AudioSource"": { ""name"": ""playerHeal"", ""components"": [ { ""type"": ""UnityEngine.AudioSource"" } ] } },
    { ""Name"": ""PLAYER_DAMAGED"", ""AudioClip"": ""playerDamaged"", ""AudioMixerGroup"": ""Effects"", ""AudioSource"": { ""name"": ""playerDamaged"", ""components"": [ { ""type"": ""UnityEngine.AudioSource"" } ] } },
    { ""Name"": ""ENEMY_DAMAGED"", ""AudioClip"": ""enemyDamaged"", ""AudioMixerGroup"": ""Effects"", ""AudioSource"": { ""name"": ""enemyDamaged"", ""components"": [ { ""type"": ""UnityEngine.AudioSource"" } ] } },
    { ""Name"": ""PLAYER_EVADE"", ""AudioClip"": ""playerEvade"", ""AudioMixerGroup"": ""Effects"", ""AudioSource"": { ""name"": ""playerEvade"", ""components"": [ { ""type"": ""UnityEngine.AudioSource"" } ] } },
    { ""Name"": ""ENEMY_EVADE"", ""AudioClip"": ""enemyEvade"", ""AudioMixerGroup"": ""Effects"", ""AudioSource"": { ""name"": ""enemyEvade"", ""components"": [ { ""type"": ""UnityEngine.AudioSource"" } ] } }
  ] } } ] },
  { ""name"": ""statistics"", ""components"": [ { ""type"": ""Core.StatisticsSender"" } ] },
  { ""name"": ""Bootstrap"", ""components"": [ { ""type"": ""Core.Bootstrap"", ""fields"": {
    ""uiRoot"": { ""$ref"": ""ui"" },
    ""openWindowUiRoot"": { ""$ref"": ""openWindow"" },
    ""backgroundUiRoot"": { ""$ref"": ""background"" },
    ""gameOjectsRoot"": { ""$ref"": ""gameOjects"" },
    ""dockButtonsRoot"": { ""$ref"": ""dockButtons"" },
    ""soundPlayer"": { ""$ref"": ""soundPlayer"" },
    ""versionText"": { ""name"": ""versionText"", ""components"": [ { ""type"": ""TMPro.TMP_Text"" } ] },
    ""coinsStorage"": { ""name"": ""coinsStorage"", ""components"": [ { ""type"": ""Core.CoinsStorage"", ""fields"": { ""coins"": [
      { ""name"": ""coins0"", ""active"": false, ""components"": [ { ""type"": ""Core.ClickableCoin"" }, { ""type"": ""UnityEngine.EventSystems.EventTrigger"", ""fields"": { ""triggers"": [ { ""eventID"": ""PointerClick"", ""callback"": [ { ""target"": ""Bootstrap/coinsStorage/coins0"", ""type"": ""Core.ClickableCoin"", ""method"": ""ClickOnCoin"" } ] } ] } } ] },
      { ""name"": ""coins1"", ""active"": false, ""components"": [ { ""type"": ""Core.ClickableCoin"" }, { ""type"": ""UnityEngine.EventSystems.EventTrigger"", ""fields"": { ""triggers"": [ { ""eventID"": ""PointerClick"", ""callback"": [ { ""target"": ""Bootstrap/coinsStorage/coins1"", ""type"": ""Core.ClickableCoin"", ""method"": ""ClickOnCoin"" } ] } ] } } ] },
      { ""name"": ""coins2"", ""active"": false, ""components"": [ { ""type"": ""Core.ClickableCoin"" }, { ""type"": ""UnityEngine.EventSystems.EventTrigger"", ""fields"": { ""triggers"": [ { ""eventID"": ""PointerClick"", ""callback"": [ { ""target"": ""Bootstrap/coinsStorage/coins2"", ""type"": ""Core.ClickableCoin"", ""method"": ""ClickOnCoin"" } ] } ] } } ] }
    ] } } ] },
    ""version"": ""1.0"",
    ""testGame"": false
  } } ] }
]";

        /// <summary>Starts the game as the engine host does: a fresh scene whose Bootstrap wakes up.</summary>
        public static void Start(string resourcesRoot = null)
        {
            // The host loads the game's assembly before it builds the scene from type names.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Core.Bootstrap).TypeHandle);
            EngineHost.Reset();
            // Without a folder the stand-in finds src/Resources above the working or program folder.
            if (resourcesRoot != null) EngineHost.ResourcesRoot = resourcesRoot;
            EngineHost.Install();
            EngineHost.BuildScene(Scene);
        }
    }
}
