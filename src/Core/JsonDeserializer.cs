using Data;
using Models;
using Newtonsoft.Json;
using UnityEngine;
namespace Core {
    using Models;
    public class JsonDeserializer : IJsonDeserializer {
        private IMainModel _jsonModel;
        public IMainModel GetJsonData => _jsonModel;
        /// <summary>
        /// Deserializes straight into an interface type, which Newtonsoft needs type information to
        /// instantiate.
        /// </summary>
        public void DeserializeJson(string jsonText) => _jsonModel = JsonConvert.DeserializeObject<IMainModel>(jsonText);
    }
}
