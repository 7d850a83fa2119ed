namespace Core
{
    /// <summary>
    /// Marks the command button that changes the ship mode while exploring.
    /// </summary>
    public interface IPlayerExploreModeChangerRequest
    {
    }
}
