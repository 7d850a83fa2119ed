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
        /// Deserializes into RequestModel, the model that implements IMainModel.
        /// </summary>
        public void DeserializeJson(string jsonText) => _jsonModel = JsonConvert.DeserializeObject<RequestModel>(jsonText);
    }
}
