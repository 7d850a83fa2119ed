/*
 * Tracks the request button and the command button the player has chosen for the next turn. It
 * highlights the chosen button and shows its icon and a cancel button through NextTurnViewChanger.
 * Each choice clears the earlier selection first. The cancel button runs ResetCommands, which
 * tells the buttons to send a no-op command or remove their request. ResetCommandsOnUpdate reads
 * server responses and clears the selection when their types call for it.
 */
using System;
using System.Collections.Generic;

namespace Core
{
    public class CurrentCommandChanger : ICommandChanger, IRequestChanger
    {
        private ARequestButton _currentRequestButton;
        private ACommandButton _currentCommandButton;
        private JSMessageReceiver _jSMessageReceiver;
        private NextTurnViewChanger _nextTurnViewChanger;
        protected readonly IProvideGameData _provideGameData;
        private bool _wasEnemyTurn;

        /// <summary>
        /// Only the keys are read, through ContainsKey in ResetCommandsOnUpdate. A response whose
        /// type is listed here leads to the selection being cleared.
        /// </summary>
        private Dictionary<string, Type> _playerActivityTypes = new Dictionary<string, Type> {
            {"MODE", typeof(ACommandButton)},
            {"DEPART", typeof(ARequestButton)},
            {"REPAIR", typeof(ARequestButton)},
            {"NAV", typeof(ARequestButton)},
            {"FLEE", typeof(ARequestButton)},
            {"USE", typeof(ARequestButton)},
            {"VOLLEY_SHOT", typeof(ARequestButton)}, 
            {"INFO", typeof(ARequestButton)},
            {"ARRIVE", typeof(ARequestButton)},
            {"ENCOUNTER", typeof(ARequestButton)},
            {"WIN", typeof(ARequestButton)},
            {"LOSE", typeof(ARequestButton)},
            {"FLEE_FAIL", typeof(ARequestButton)},
            {"PVP_ASSAULT", typeof(ARequestButton)},
            {"PVP_INCOMING", typeof(ARequestButton)},
            {"ROUT", typeof(ARequestButton)},
            {"ATTACK", typeof(ARequestButton)},
            {"MISS", typeof(ARequestButton)}
        };

        public CurrentCommandChanger(JSMessageReceiver jSMessageReceiver, IResourcesStorageProvider resourcesStorageProvider)
        {
            _provideGameData = new GameDataProvider(resourcesStorageProvider.GetResourcesStorage.GameData);
            _jSMessageReceiver = jSMessageReceiver;
            // The next-turn panel is taken from the UI panel assets, and its cancel button is
            // wired to ResetCommands.
            _nextTurnViewChanger = new NextTurnViewChanger(
                resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[typeof(Data.UIPanelVariants)].Assets[Data.UIPanelVariants.NEXT_TURN].GetComponent<NextTurnView>(), 
                resourcesStorageProvider.GetResourcesStorage.SpritesResource.Sprites, 
                resourcesStorageProvider.GetResourcesStorage.ArtefactsInfoStorage);
            _nextTurnViewChanger.SetUpCancleButton(ResetCommands);
        }

        public void ChooseRequestCommand(ARequestButton requestButton, bool canChange = true)
        {
            // Both selections are cleared first. This switches off their highlight, calls
            // ResetButton, shows the "none" icon and hides the cancel button.
            RemoveRequestCommand();
            RemoveCommandCommand();
            if (_currentRequestButton == requestButton && canChange)
            {
                _currentRequestButton?.AButtonView.SwitchButton(false);
                _currentRequestButton = null;
            }
            else
            {
                _currentRequestButton?.AButtonView.SwitchButton(false);
                _currentRequestButton = requestButton;
                _currentRequestButton?.AButtonView.SwitchButton(true);
            }

            // A null selection maps to the "none" icon in NextTurnViewChanger.
            _nextTurnViewChanger.SetNextCommandView(_currentRequestButton?.GetType());

            // Shown again because the Remove calls above have just hidden it.
            _nextTurnViewChanger.SwitchCancleButton(true);
        }

        public void ChooseCommandCommand(ACommandButton commandButton, string mode)
        {
            // Only the request selection is cleared here. The mode string is used directly as a
            // sprite key, so it must be one of that dictionary's keys.
            RemoveRequestCommand();
            _currentCommandButton = commandButton;
            _currentCommandButton?.AButtonView.SwitchButton(true);
            _nextTurnViewChanger.SetNextCommandView(mode);
            _nextTurnViewChanger.SwitchCancleButton(true);
        }

        public void ChooseArtifactCommand(AArtifactRequest artifactButton)
        {
            RemoveRequestCommand();
            RemoveCommandCommand();
            if (_currentRequestButton == artifactButton)
            {
                _currentRequestButton?.AButtonView.SwitchButton(false);
                _currentRequestButton = null;
            }
            else
            {
                _currentRequestButton?.AButtonView.SwitchButton(false);
                _currentRequestButton = artifactButton;
                _currentRequestButton?.AButtonView.SwitchButton(true);
            }

            // The artifact Id picks the icon only when the runtime type is exactly
            // ArtifactRequest; any other type is looked up in the command sprite table. The
            // argument is dereferenced here, so it must not be null.
            _nextTurnViewChanger.SetNextCommandView(artifactButton.GetType(), artifactButton.Id);
            _nextTurnViewChanger.SwitchCancleButton(true);
        }
        /// <summary>
        /// With nothing selected, this only resets the icon and hides the cancel button, since each
        /// button access is null-conditional.
        /// </summary>
        public void RemoveRequestCommand()
        {
            _currentRequestButton?.AButtonView.SwitchButton(false);
            _nextTurnViewChanger.SetNextCommandView((Type)null);
            _currentRequestButton?.ResetButton();
            _currentRequestButton = null;
            _nextTurnViewChanger.SwitchCancleButton(false);
        }

        public void RemoveCommandCommand()
        {
            // An empty mode maps to the "none" icon.
            _nextTurnViewChanger.SetNextCommandView("");
            _currentCommandButton?.ResetButton();
            _currentCommandButton?.AButtonView.SwitchButton(false);
            _currentCommandButton = null;
            _nextTurnViewChanger.SwitchCancleButton(false);
        }

        /// <summary>
        /// Clears the player's selection when a server update holds responses of listed types. Once
        /// a response with a null type is reached in either pass, the method ends at once and
        /// clears nothing further.
        /// </summary>
        public void ResetCommandsOnUpdate(Models.RequestModel requestModel)
        {
            bool reset = false;

            if(requestModel != null && requestModel.data != null)
            {
                for(int i = 0; i < requestModel.responses.Length;i++)
                {
                    Models.ResponseModel responce = requestModel.responses[i];
                    if(requestModel.responses[i].enemy != null)
                    {
                        // The test amounts to this: the last enemy response seen was not on side
                        // 1, and this one is on side 0 or 1. The inner loop looks at the same
                        // response on every pass, so it works out to one check of that response's
                        // type.
                        if((!_wasEnemyTurn && requestModel.responses[i].side == 1) || 
                            (!_wasEnemyTurn && requestModel.responses[i].side == 0))
                        {
                            for (int j = 0; j < requestModel.responses.Length; j++)
                            {
                                if (responce.type == null) { return; }

                                if (_playerActivityTypes.ContainsKey(responce.type))
                                {
                                    reset = true;
                                }
                            }
                            if (reset)
                            {
                                RemoveRequestCommand();
                                RemoveCommandCommand();
                            }
                        }
                        // _wasEnemyTurn keeps its value between calls. The side of the last enemy
                        // response in one update therefore decides how enemy responses in the next
                        // update are treated.
                        _wasEnemyTurn = requestModel.responses[i].side == 1;
                    }
                }

                bool isInfo = false;
                bool isArtifact = false;

                // This pass looks at every response, not only those with an enemy, and reset may
                // already be true from the first pass.
                for (int i = 0; i < requestModel.responses.Length; i++)
                {
                    Models.ResponseModel responce = requestModel.responses[i];

                    if (responce.type == "VOLLEY_SHOT" || responce.type == "REPAIR" || 
                        responce.type == "FLEE" || responce.type == "ROUT" || responce.type == "FLEE_FAIL")
                    {
                        reset = true;
                    }
                    if (responce.type == "INFO")
                    {
                        isInfo = true;
                    }
                    if (responce.af != null)
                    {
                        isArtifact = true;
                    }
                    if (responce.type == null)
                    {
                        return;
                    }
                    if (_playerActivityTypes.ContainsKey(responce.type))
                    {
                        reset = true;
                    }

                }

                // An INFO response cancels the reset when no response in the batch carries af. For
                // example, INFO and ATTACK without af clear nothing in this pass.
                if (!isArtifact & isInfo)  { reset = false; }
                if (reset)
                {
                    RemoveRequestCommand();
                    RemoveCommandCommand();
                }
            }
        }

        /// <summary>
        /// Runs when the cancel button is pressed. Unlike the Remove methods, it sends a no-op
        /// command and removes the request through the buttons instead of calling ResetButton.
        /// </summary>
        private void ResetCommands()
        {
            _nextTurnViewChanger.SetNextCommandView((Type)null);
            _nextTurnViewChanger.SetNextCommandView("");
            _currentCommandButton?.SendNopCommand();
            _currentRequestButton?.RemoveRequest();
            _currentCommandButton = null;
            _currentRequestButton = null;
            _nextTurnViewChanger.SwitchCancleButton(false);
        }
    }
}
