/*
 * Builds one explore button and one battle button up front from the same shared dependencies and
 * returns them by variant. Every lookup for a given variant therefore yields the same instance and
 * its state.
 */
using System.Collections.Generic;

namespace Core
{
    public class CommandButtonRealisations : IProvideCommandButtonRealisation
    {
        private readonly Dictionary<CommandButtonVariants, ACommandButton> _commandButtons;

        public CommandButtonRealisations (
            IChangeConsole changeConsole,
            IProvideGameData provideGameData,
            IProvideButtonPressAction buttonPressAction,
            CurrentCommandChanger currentCommandChanger,
            ILoadGameData loadGameData)
        {
            _commandButtons = new Dictionary<CommandButtonVariants, ACommandButton>()
            {
                { CommandButtonVariants.EXPLORE_COMMAND, new ExploreCommandButton(changeConsole, provideGameData, buttonPressAction, currentCommandChanger, loadGameData)},
                { CommandButtonVariants.BATTLE_COMMAND, new BattleCommandButton(changeConsole, provideGameData, buttonPressAction, currentCommandChanger, loadGameData)}
            };
        }

        public ACommandButton GetButtonVariant(CommandButtonVariants variants)
        {
            // Only the two variants registered in the constructor are keys. Any other
            // CommandButtonVariants value throws KeyNotFoundException.
            return _commandButtons[variants];
        }
    }
}
