namespace Core
{
    /// <summary>
    /// Marks the command button that changes the ship mode in battle.
    /// </summary>
    public interface IPlayerBattleModeChangerRequest
    {
    }
}
