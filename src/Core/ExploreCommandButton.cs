/*
 * Supplies the same three labels as the battle button for the explore command button. The two
 * differ only in the request interface each implements; everything else comes from ACommandButton.
 */
using Data;

namespace Core
{
    public class ExploreCommandButton : ACommandButton, IPlayerExploreModeChangerRequest
    {
        private const string HIDE = "Peaceful";
        private const string EXPL = "Balanced";
        private const string AGRO = "Aggressive";
        public ExploreCommandButton(IChangeConsole changeConsole, IProvideGameData provideGameData,
            IProvideButtonPressAction buttonPressAction, ICommandChanger currentCommandChanger,
            ILoadGameData loadGameData) : base(changeConsole, provideGameData, buttonPressAction, currentCommandChanger,
            loadGameData)
        {
            // As with the battle button, these keys must equal the "hide", "expl" and "agro"
            // strings the base class uses for its lookups.
            ModesVisualText = new()
            {
                { GameConstants.HIDE_MODE, HIDE },
                { GameConstants.EXPL_MODE, EXPL },
                { GameConstants.AGRO_MODE, AGRO }
            };

            ModesCommandText = new()
            {
                {GameConstants.HIDE_MODE, HIDE},
                {GameConstants.EXPL_MODE, EXPL},
                {GameConstants.AGRO_MODE, AGRO}
            };
        }
    }
}
