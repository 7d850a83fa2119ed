/*
 * Holds the request buttons, which are built once in the constructor, grouped by three variant
 * enums, and returned as the same instance on every lookup. Every button gets the same console,
 * press-event source and command changer, so a press on one is reported to the others through the
 * shared event. The artifact and NFT buttons are the exception: each property read constructs a
 * new one.
 */
using System.Collections.Generic;


namespace Core
{
    public class RequestButtonRealisations : IProvideRequestButtonRealisation
    {
        private readonly Dictionary<RequestButtonVariants, ARequestButton> _requestButtons;
        private readonly Dictionary<PlayerRequestButtonVariants, ARequestButton> _playerRequestButtons;
        private readonly Dictionary<EnemyRequestButtonVariants, ARequestButton> _enemyRequestButtons;

        private readonly IChangeConsole _changeConsole;
        private readonly IProvideButtonPressAction _buttonPressAction;
        private readonly CurrentCommandChanger _currentCommandChanger;
        private readonly IProvideGameData _gameData;

        public RequestButtonRealisations(IChangeConsole changeConsole, IProvideButtonPressAction buttonPressAction,
            CurrentCommandChanger currentCommandChanger, IProvideGameData gameData)
        {
            _gameData = gameData;
            _requestButtons = new()
            {
                {
                    RequestButtonVariants.NAVIGATE_FRONT,
                    new NavigateFrontButton(changeConsole, buttonPressAction, currentCommandChanger)
                },
                {
                    RequestButtonVariants.NAVIGATE_BACK,
                    new NavigateBackButton(changeConsole, buttonPressAction, currentCommandChanger)
                },
                {
                    ConstantsRequestButtonsData.DEPART,
                    new DepartButton(changeConsole, buttonPressAction, currentCommandChanger)
                }
            };

            _playerRequestButtons = new()
            {
                {
                    PlayerRequestButtonVariants.REPAIR,
                    new RepairButton(changeConsole, buttonPressAction, currentCommandChanger, _gameData)
                },
                {
                    PlayerRequestButtonVariants.FLEE,
                    new FleeButton(changeConsole, buttonPressAction, currentCommandChanger)
                },
                {
                    PlayerRequestButtonVariants.FULL_REPAIR,
                    new FullRepairButton(changeConsole, buttonPressAction, currentCommandChanger)
                }
            };

            _enemyRequestButtons = new()
            {
                {
                    EnemyRequestButtonVariants.VOLLEY_SHOT,
                    new IncreasePowerButton(changeConsole, buttonPressAction, currentCommandChanger)
                }
            };

            // These are kept only for the two properties below; the constructors above use the
            // parameters directly.
            _changeConsole = changeConsole;
            _buttonPressAction = buttonPressAction;
            _currentCommandChanger = currentCommandChanger;
        }


        /// <summary>
        /// A variant with no entry throws KeyNotFoundException, and the same holds for the two
        /// lookups below.
        /// </summary>
        public ARequestButton GetRequesButtonVariant(RequestButtonVariants variants)
        {
            return _requestButtons[variants];
        }

        public ARequestButton GetPlayerRequesButtonVariant(PlayerRequestButtonVariants variants)
        {
            return _playerRequestButtons[variants];
        }

        public ARequestButton GetEnemyRequesButtonVariant(EnemyRequestButtonVariants variants)
        {
            return _enemyRequestButtons[variants];
        }

        public AArtifactRequest GetArtifactRequesButtonVariant
        {
            // Returns a new ArtifactRequest on every read, so callers that need the same instance
            // must keep the one they got.
            get { return new ArtifactRequest(_changeConsole, _buttonPressAction, _currentCommandChanger); }
        }

        public SetNFTButton GetSetNFTRequesButtonVariant
        {
            // Likewise returns a new SetNFTButton on every read.
            get { return new SetNFTButton(_changeConsole, _buttonPressAction, _currentCommandChanger); }
        }
    }
}
