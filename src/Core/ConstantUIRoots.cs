/*
 * Names the containers that UI and game elements are grouped under: the UI and open-window roots,
 * background and game objects, and button groups for enemy, dock and player, with sorting groups
 * for enemy and player.
 */
namespace Core
{
    public class ConstantUIRoots
    {
        public const string UI = "ui";
        public const string OPEN_WINDOW = "openWindow";


        public const string BACKGROUND = "background";
        public const string GAMEOBJECTS = "gameOjects";


        public const string ENEMY_BUTTONS = "enemyButtons";
        public const string ENEMY_SORTING_BUTTONS = "enemySortingButtons";


        public const string DOCK_BUTTONS = "dockButtons";


        public const string PLAYER_BUTTONS = "playerButtons";
        public const string PLAYER_SORTING_BUTTONS = "playerSortingButtons";
    }
}
