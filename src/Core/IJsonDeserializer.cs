/*
 * Parses a JSON string and then exposes the resulting main model through a getter.
 */
namespace Core
{
    public interface IJsonDeserializer
    {
        void DeserializeJson(string jsonText);
        Models.IMainModel GetJsonData { get; }
    }
}
