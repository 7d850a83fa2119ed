namespace Models
{
    /// <summary>
    /// Marks a top-level reply model that the JSON deserializer returns.
    /// </summary>
    public interface IMainModel
    {
    }
}
