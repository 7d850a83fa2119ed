/*
 * Dock state. Enter shows the dock UI set, the dock object and the "dockButtons" root. It then
 * limits navigation by the current hop and plays the ship and dock appear animations. Update
 * scrolls the background each frame. Exit hides the dock UI and closes the bank, shop and stash
 * panels, and turns the depart button off. After the depart animation it hides the dock, unless
 * the machine has re-entered this state.
 */
using System;
using System.Collections.Generic;
using Data;
using Models;
using UnityEngine;

namespace Core
{
    public class GameDockState : AState
    {
        private IAssetSwitcher _switcher;

        readonly IResourcesStorageProvider _resourcesStorageProvider;
        readonly StateMachine _owner;
        readonly Dictionary<string, Transform> _roots;

        readonly IStartAppearAnimation _startAppearAnimation;

        IProvideGameData _gameData;

        InteractionViewSwitcher _interactionViewSwitcher;

        /// <summary>
        /// Hop value at which forward navigation is turned off.
        /// </summary>
        const int MAX_HOP = 40000;

        System.Enum[] _stateAssetsEnum =
        {
            RequestButtonVariants.NAVIGATE_FRONT,
            CommandButtonVariants.EXPLORE_COMMAND,
            RequestButtonVariants.NAVIGATE_BACK,
            PlayerRequestButtonVariants.FULL_REPAIR,
            PlayerGameplayButtonsVariants.INVENTORY,
            PlayerGameplayButtonsVariants.INVENTORY,
            ConstantsData.STASH_BUTTON,
            ConstantsData.SHOP_BUTTON,
            DockGameplayButtonsVariants.BANK,
            DockGameplayButtonsVariants.HIRE,
            UIPanelVariants.HIRE
        };

        /// <summary>
        /// Only closed on Exit; this state never opens these panels, it just makes sure none
        /// outlive the dock.
        /// </summary>
        System.Enum[] _closeAssetsEnum =
        {
            UIPanelVariants.BANK,
            UIWindowPanelVariants.SHOP,
            UIPanelVariants.STASH
        };

        public GameDockState(IAssetSwitcher switcher, IResourcesStorageProvider resourcesStorageProvider, ICoroutineRunner coroutineRunner, StateMachine owner, Dictionary<string, Transform> roots)
        {
            _switcher = switcher;

            _resourcesStorageProvider = resourcesStorageProvider;
            _owner = owner;
            _roots = roots;

            // Holds the animator wrappers that StartAppearAnimation sets, which
            // StartDepartAnimation in Exit then uses; Enter must therefore run before Exit.
            _startAppearAnimation = new AppearAnimationStarter(_resourcesStorageProvider, coroutineRunner);

            _gameData = new GameDataProvider(_resourcesStorageProvider.GetResourcesStorage.GameData);
        }

        public override void Enter()
        {
            _interactionViewSwitcher = new InteractionViewSwitcher(_resourcesStorageProvider);

            _switcher.SwitchObjectsByConstants(_stateAssetsEnum, true);
            _switcher.Switch(ObjectVariants.DOCK, true);

            _roots["dockButtons"].gameObject.SetActive(true);
            
            // At hop 0 only departing is possible: both navigate buttons are disabled and depart
            // is enabled.
            if (_gameData.GetHop == 0)
            {
                _switcher.SwitchButtonInteraction(RequestButtonVariants.NAVIGATE_FRONT, false);
                _switcher.SwitchButtonInteraction(ConstantsRequestButtonsData.DEPART, true);
                _switcher.SwitchButtonInteraction(RequestButtonVariants.NAVIGATE_BACK, false);
            }
            
            // At hop 40000 only forward is disabled; back keeps whatever state the asset switch
            // left it in.
            if (_gameData.GetHop == MAX_HOP)
            {
                _switcher.SwitchButtonInteraction(RequestButtonVariants.NAVIGATE_FRONT, false);
            }

            _startAppearAnimation.StartAppearAnimation();
        }

        public override void Update()
        {
            // Unlike the battle and death states there is no ?. here, so the current variant must
            // map to a non-null mover.
            _resourcesStorageProvider.GetResourcesStorage.BackgroundMovers[_gameData.GetBackgroundVariant].Move();
        }

        public override void Exit()
        {
            _switcher.SwitchObjectsByConstants(_stateAssetsEnum, false);
            _switcher.SwitchObjectsByConstants(_closeAssetsEnum, false);

            // Enter enables depart only at hop 0. Turning it off here keeps it disabled on later
            // entries at other hops.
            _switcher.SwitchButtonInteraction(ConstantsRequestButtonsData.DEPART, false);
            _roots["dockButtons"].gameObject.SetActive(false);

            // Same frame-rate test as in battle: at about 60 fps the dock is hidden only after the
            // 7-unit depart animation; below about 2 fps it is hidden at once.
            if ((int)(1 / Time.unscaledDeltaTime) > 1)
            {
                _startAppearAnimation.StartDepartAnimation(() =>
                {
                    if (_owner.GetState() != this)
                    {
                        _switcher.Switch(ObjectVariants.DOCK, false);
                    }
                });
            }
            else
            {
                _switcher.Switch(ObjectVariants.DOCK, false);
            }
        }
    }
}
