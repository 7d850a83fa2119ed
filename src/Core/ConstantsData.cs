/*
 * Gives named constants for members of the Data enums that select UI panels, window panels,
 * backgrounds, scene object kinds and buttons, plus short state strings. Each constant holds
 * exactly the underlying member, so it compares and switches the same as that member. A few
 * entries are static properties instead of constants; they still return the same members but are
 * not compile-time constants.
 */
namespace Core
{
    using Data;

    public class ConstantsData
    {
        public const UIPanelVariants CONSOLE_LOG = UIPanelVariants.CONSOLE_LOG;
        public const UIPanelVariants HUD = UIPanelVariants.HUD;
        public const UIPanelVariants TIMER = UIPanelVariants.TIMER;
        public const UIPanelVariants Enemy_HUD = UIPanelVariants.Enemy_HUD;
        public const UIPanelVariants FULL_SCREEN = UIPanelVariants.FULL_SCREEN;
        /// <summary>
        /// LEADERBOARD belongs to UIWindowPanelVariants, as do PLAYER_PROFILE, SHOP and DOCKYARD,
        /// so these cannot be passed where a UIPanelVariants value is expected.
        /// </summary>
        public const UIWindowPanelVariants LEADERBOARD = UIWindowPanelVariants.LEADERBOARD;
        public const UIPanelVariants SERVER_DEBUGGER = UIPanelVariants.SERVER_DEBUGGER;
        public const UIWindowPanelVariants PLAYER_PROFILE = UIWindowPanelVariants.PLAYER_PROFILE;
        public const UIPanelVariants LOGIN = UIPanelVariants.LOGIN;

        public const UIWindowPanelVariants SHOP = UIWindowPanelVariants.SHOP;
        public const UIWindowPanelVariants DOCKYARD = UIWindowPanelVariants.DOCKYARD;


        public const UIPanelVariants ENEMY_STATS = UIPanelVariants.ENEMY_STATS;
        public const UIPanelVariants DIRECTTION = UIPanelVariants.DIRECTTION;
        public const UIPanelVariants INVENTORY = UIPanelVariants.INVENTORY;

        public const UIPanelVariants NEXT_TURN = UIPanelVariants.NEXT_TURN;
        public const UIPanelVariants REWARD = UIPanelVariants.REWARD;
        public const UIPanelVariants NFT_TIP = UIPanelVariants.NFT_TIP;

        public const UIPanelVariants STASH_PANEL = UIPanelVariants.STASH;
        public const UIPanelVariants DIARY_PANEL = UIPanelVariants.DIARY;
        public const UIPanelVariants BANK_PANEL = UIPanelVariants.BANK;
        private const UIPanelVariants _tutorialPanel = UIPanelVariants.TUTORIAL;
        /// <summary>
        /// A property, not a constant, so it cannot appear in a switch case label or an attribute
        /// argument; the private constant above holds the same member.
        /// </summary>
        public static UIPanelVariants TUTORIAL_PANEL => UIPanelVariants.TUTORIAL;
        /// <summary>
        /// A different member from TUTORIAL_PANEL, despite the similar name.
        /// </summary>
        public const UIPanelVariants TUTORIALS_PANEL = UIPanelVariants.TUTORIALS;
        public const UIPanelVariants REPORT_PANEL = UIPanelVariants.REPORT;
        public const UIPanelVariants SETTINGS_PANEL = UIPanelVariants.SETTINGS;

        public const UIPanelVariants HIRE_PANEL = UIPanelVariants.HIRE;
        public const UIPanelVariants NEW_HIRE_PANEL = UIPanelVariants.NEW_HIRE;
        
        public const UIPanelVariants RETIRE_PANEL = UIPanelVariants.RETIRE;
        
        public const UIPanelVariants NO_DOUBLOONS_PANEL = UIPanelVariants.NO_DOUBLOONS;

        public const BackgroundVariants VIOLET_BACKGROUND = BackgroundVariants.AUQA_VIOLET;
        /// <summary>
        /// Resolves to the AUQA_PINK member, and code using it gets that member whatever the
        /// constant is called.
        /// </summary>
        public const BackgroundVariants GREEN_BACKGROUND = BackgroundVariants.AUQA_PINK;

        public const ObjectVariants PLAYER_SHIP = ObjectVariants.PLAYER_SHIP;
        public const ObjectVariants DOCK = ObjectVariants.DOCK;
        public const ObjectVariants ENEMY = ObjectVariants.ENEMY;

        public const CommandButtonVariants EXPLORE_COMMAND = CommandButtonVariants.EXPLORE_COMMAND;
        public const CommandButtonVariants BATTLE_COMMAND = CommandButtonVariants.BATTLE_COMMAND;

        public const UIButtonVariants LEADERBOARD_BUTTON = UIButtonVariants.LEADERBOARD;
        public const UIButtonVariants STATS_BUTTON = UIButtonVariants.STATS;
        public const UIButtonVariants SETTINGS_BUTTON = UIButtonVariants.SETTINGS;
        public const UIButtonVariants DOCKYARD_BUTTON = UIButtonVariants.DOCKYARD;
        public const UIButtonVariants CANCLE_COMMAND = UIButtonVariants.CANCLE_COMMAND;
        public const UIButtonVariants DIARY_BUTTON = UIButtonVariants.DIARY;
        public const UIButtonVariants TUTORIAL_BUTTON = UIButtonVariants.TUTORIAL;
        public const UIButtonVariants REPORT_BUTTON = UIButtonVariants.REPORT;

        public const PlayerGameplayButtonsVariants PLAYER_INVENTORY_BUTTON = PlayerGameplayButtonsVariants.INVENTORY;

        private const DockGameplayButtonsVariants _shopButton = DockGameplayButtonsVariants.SHOP;
        /// <summary>
        /// Like TUTORIAL_PANEL, this is a property returning the enum member, so it cannot be used
        /// where a constant expression is required.
        /// </summary>
        public static DockGameplayButtonsVariants SHOP_BUTTON => DockGameplayButtonsVariants.SHOP;
        public const DockGameplayButtonsVariants BANK_BUTTON = DockGameplayButtonsVariants.BANK;
        public const DockGameplayButtonsVariants HIRE_BUTTON = DockGameplayButtonsVariants.HIRE;

        /// <summary>
        /// The enemy and player inventory buttons are members of separate enums, so the two are not
        /// interchangeable.
        /// </summary>
        public const EnemyGameplayButtonsVariants ENEMY_INVENTORY_BUTTON = EnemyGameplayButtonsVariants.INVENTORY;
        public const EnemyGameplayButtonsVariants ENEMY_STATS_BUTTON = EnemyGameplayButtonsVariants.ENEMY_STATS;

        private const DockGameplayButtonsVariants _stashButton = DockGameplayButtonsVariants.STASH;

        public static DockGameplayButtonsVariants STASH_BUTTON => DockGameplayButtonsVariants.STASH;

        /// <summary>
        /// These state codes match the lowercase values expl, rtrn, dock and batl in
        /// RequestsConstants, so a state string can be compared against either set.
        /// </summary>
        public const string DOCK_STATE = "dock";
        public const string EXPL_STATE = "expl";
        public const string RTRN_STATE = "rtrn";
        public const string BATL_STATE = "batl";

        /// <summary>
        /// Dead, restart and login are states with no counterpart in RequestsConstants.
        /// </summary>
        public const string DEAD_STATE = "dead";
        public const string RESTART_STATE = "restart";
        
        public const string LOGIN_STATE = "login";
    }
}
