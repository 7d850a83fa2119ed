/// <summary>
/// Sound identifiers in implicit order: gameplay music and a button sound, then master, UI, effects
/// and music, then shot, heal, damage and evade sounds.
/// </summary>
public enum SoundEnums
{
    GAMEPLAY_MUSIC,

    BUTTON_SOUND,
    
    MASTER,
    UI,
    EFFECTS,
    MUSIC,

    VOLLEY_SHOT,
    PLAYER_SHOT,
    PLAYER_HEAL,
    PLAYER_DAMAGED,
    ENEMY_DAMAGED,
    PLAYER_EVADE,
    ENEMY_EVADE
}
