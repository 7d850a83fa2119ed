/*
 * Supplies the labels for the battle command button; all cycling and sending comes from
 * ACommandButton.
 */
using Data;

namespace Core
{
    /// <summary>
    /// This class creates a command button in battle. It is needed to switch between battle states.
    /// </summary>
    public class BattleCommandButton : ACommandButton, IPlayerBattleModeChangerRequest
    {
        private const string HIDE = "Peaceful";
        private const string EXPL = "Balanced";
        private const string AGRO = "Aggressive";
        public BattleCommandButton(IChangeConsole changeConsole, IProvideGameData provideGameData,
            IProvideButtonPressAction buttonPressAction, ICommandChanger currentCommandChanger,
            ILoadGameData loadGameData) : base(changeConsole, provideGameData, buttonPressAction, currentCommandChanger,
            loadGameData)
        {
            // The base class indexes these with the mode strings from its own tables ("hide",
            // "expl", "agro"), so the GameConstants mode keys must equal them. A missing key makes
            // the first view update throw.
            ModesVisualText = new()
            {
                { GameConstants.HIDE_MODE, HIDE },
                { GameConstants.EXPL_MODE, EXPL },
                { GameConstants.AGRO_MODE, AGRO }
            };

            // These are the same labels; SendCommand lowercases them for console text, for example
            // "Getting ready to switch to peaceful mode".
            ModesCommandText = new()
            {
                {GameConstants.HIDE_MODE, HIDE},
                {GameConstants.EXPL_MODE, EXPL},
                {GameConstants.AGRO_MODE, AGRO}
            };
        }
    }
}
