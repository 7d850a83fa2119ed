/*
 * Sets the next-turn icon on a NextTurnView from a button type, a mode string or an artifact id,
 * and shows or hides the view's cancel button. Type lookups go through _commandSpriteKeys to a
 * sprite key. A null type or an empty mode maps to "none".
 */
using Data;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Core
{
    public class NextTurnViewChanger : ICancelButtonSetter
    {
        private NextTurnView _nextTurnView;
        private Dictionary<Type, string> _commandSpriteKeys;
        private Dictionary<string, Sprite> sprites;
        private readonly ArtifactsInfoStorage _artefactsInfo;

        public NextTurnViewChanger(NextTurnView nextTurnView, Dictionary<string, Sprite> commandSprites, ArtifactsInfoStorage artefactsInfo)
        {
            _nextTurnView = nextTurnView;
            sprites = commandSprites;
            _artefactsInfo = artefactsInfo;

            // Type keys must match the runtime button type exactly; an unlisted type throws
            // KeyNotFoundException when looked up. DepartButton reuses the navigateFront sprite.
            _commandSpriteKeys = new Dictionary<Type, string>
            {
                { typeof(IncreasePowerButton), "vollyShot" },
                { typeof(RepairButton), "repair" },
                { typeof(FullRepairButton), "fullRepair" },
                {typeof(FleeButton), "flee"},
                {typeof(NavigateBackButton), "navigateBack"},
                {typeof(NavigateFrontButton), "navigateFront"},
                {typeof(DepartButton), "navigateFront"},
                {typeof(SetNFTButton), "set"}
            };
        }

        public void SetUpCancleButton(Action action)
        {
            // Each call adds another handler rather than replacing the one before.
            _nextTurnView.CancelButton.OnButtonPressed += action;
        }
        public void SwitchCancleButton(bool active)
        {
            _nextTurnView.CancelButton.gameObject.SetActive(active);
        }
        public void SetNextCommandView(Type commandType, int artifactId = 0)
        {
            // Only the exact type ArtifactRequest takes its sprite from artifact storage, indexed
            // by artifactId. Every other type goes through the sprite key table, and null goes to
            // "none".
            if(commandType != typeof(ArtifactRequest))
                _nextTurnView.NextTurnImage.sprite = 
                    sprites[commandType != null ? _commandSpriteKeys[commandType] : "none"];
            else
                _nextTurnView.NextTurnImage.sprite = _artefactsInfo.ArtefictsInfo[artifactId].Sprite;
        }
        public void SetNextCommandView(string mode)
        {
            // The mode string is itself the sprite key, so any mode passed in must exist in
            // sprites.
            _nextTurnView.NextTurnImage.sprite = sprites[mode == "" ? "none" : mode];
        }
    }
}
