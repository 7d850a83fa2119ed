namespace Core
{
    /// <summary>
    /// Marks a request button that repairs the player's ship.
    /// </summary>
    public interface IFullRepairerRequest
    {
    }
}
